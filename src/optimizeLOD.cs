using UnityEngine;

/// <summary>
/// Turns tagged objects on or off by distance, checking a few of each kind per frame in a
/// round-robin.
/// </summary>
public class optimizeLOD : MonoBehaviour {
	
	public float dist;
	public int iupd;
	
	public bool on;
	
	void Awake()
	{
		
		
		// The tag lists are taken once; objects created later are never managed.
		g = GameObject.FindGameObjectsWithTag("gd");
		dogs = GameObject.FindGameObjectsWithTag("dog");
		birds = GameObject.FindGameObjectsWithTag("bird");
		
		Debug.Log(birds.Length);
		Debug.Log(dogs.Length);
	}
	
	int x;
	
	int a;
	int b;
	int c;
	
	GameObject[] g;
	GameObject[] dogs;
	GameObject[] gr;
	GameObject[] birds;
	void Update () {
		if(on)
		{
		// iupd sets how many objects of each list are checked per frame; with 300 "gd" objects and
		// iupd 10 a full sweep takes 30 frames.
		for(int m = 0; m < iupd; m++)
		{
		x++;
		// The index wraps back to zero at the end of the list, and the length check below keeps an
		// empty list from being indexed.
		if(x >= g.Length)
			x = 0;
		
		if(g.Length > 0)
		if(Vector3.Distance(g[x].transform.position,transform.position) < dist)
		g[x].SetActive (true);
		else
		g[x].SetActive (false);
		
		a++;
		b++;
		if(b >= dogs.Length)
			b = 0;
		// Dogs and birds use a shorter range of dist/1.5, and destroyed entries are skipped.
		if(dogs.Length > 0 && dogs[b] != null)
		if(Vector3.Distance(dogs[b].transform.position,transform.position) < (dist/1.5f))
		dogs[b].SetActive (true);
		else
		dogs[b].SetActive (false);
		
		
		
		c++;
		if(c >= birds.Length)
			c = 0;
		if(birds.Length > 0 && birds[c] != null)
		if(Vector3.Distance(birds[c].transform.position,transform.position) < (dist/1.5f))
		birds[c].SetActive (true);
		else
		birds[c].SetActive (false);

		
		
		}
		}
	}
}
