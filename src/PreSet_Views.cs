/*
 * A component with no behaviour of its own that holds a public Views field for other code to read.
 */
using UnityEngine;

public class PreSet_Views : MonoBehaviour {

	public Views views;
}
