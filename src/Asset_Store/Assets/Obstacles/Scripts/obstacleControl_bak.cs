/*
 * Declares an empty serializable component with no fields or behavior.
 */
using UnityEngine;

[System.Serializable]
public class obstacleControl_bak : MonoBehaviour {}
