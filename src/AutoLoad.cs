/*
 * Clears to black, then after interval seconds loads scene 1 through Loading_Manager.
 */
using UnityEngine;

public class AutoLoad : MonoBehaviour {
	public float interval = 1f;
	void Awake () {
		GL.Clear(false,true,Color.black);
	}
	
	void Start () {
		Invoke("LoadMain",interval);
	}
	
	void LoadMain(){
		Loading_Manager.instance.Load_Level(1,0.1f);
	}
}
