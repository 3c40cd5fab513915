/*
 * Declares an empty behaviour with no fields or logic.
 */
using UnityEngine;

public class skinControl : MonoBehaviour {

}
