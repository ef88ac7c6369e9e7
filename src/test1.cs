using UnityEngine;

public class test1 : MonoBehaviour {
	
	// Use this for initialization				
	
	Animator anim;
 
	/// <summary>
	/// Hashed once and shared across instances, for comparison with layer 0's full state path.
	/// </summary>
	static int test = Animator.StringToHash("Base Layer.test");
	void Start () {
		anim = GetComponent<Animator>();
		
	}
	// Update is called once per frame
	void Update () {
		AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		
	}

}
