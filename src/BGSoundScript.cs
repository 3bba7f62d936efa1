using UnityEngine;

public class BGSoundScript : MonoBehaviour
{
	public static BGSoundScript instance;

	void Awake()
	{
		DontDestroyOnLoad (this);

		if(instance==null)
		{ 
			instance=this;
		}
		else
		{
			Destroy (gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
