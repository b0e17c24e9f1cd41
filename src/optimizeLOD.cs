using UnityEngine;

public class optimizeLOD : MonoBehaviour {
	
	public float dist;
	public int iupd;
	
	public bool on;
	
	void Awake()
	{
		
		
		// Arrays are captured once here; objects spawned later are never managed, and destroyed
		// ones leave null slots.
		g = GameObject.FindGameObjectsWithTag("gd");
		gd = GameObject.FindGameObjectsWithTag("dog");
		gb = GameObject.FindGameObjectsWithTag("bird");
		
		Debug.Log(gb.Length);
		Debug.Log(gd.Length);
	}
	
	int x;
	
	int a;
	int b;
	int c;
	
	GameObject[] g;
	GameObject[] gd;
	GameObject[] gr;
	GameObject[] gb;
	void Update () {
		if(on)
		{
		// Checks iupd objects per list each frame round-robin, spreading distance checks over
		// frames. Dogs and birds use two thirds of dist.
		for(int m = 0; m < iupd; m++)
		{
		x++;
		// Unlike the other lists, g entries are not null-checked before use.
		if(x >= g.Length)
			x = 0;
		
		if(g.Length > 0)
		if(Vector3.Distance(g[x].transform.position,transform.position) < dist)
		g[x].SetActive (true);
		else
		g[x].SetActive (false);
		
		a++;
		b++;
		if(b >= gd.Length)
			b = 0;
		if(gd.Length > 0 && gd[b] != null)
		if(Vector3.Distance(gd[b].transform.position,transform.position) < (dist/1.5f))
		gd[b].SetActive (true);
		else
		gd[b].SetActive (false);
		
		
		
		c++;
		if(c >= gb.Length)
			c = 0;
		if(gb.Length > 0 && gb[c] != null)
		if(Vector3.Distance(gb[c].transform.position,transform.position) < (dist/1.5f))
		gb[c].SetActive (true);
		else
		gb[c].SetActive (false);

		
		
		}
		}
	}
}
