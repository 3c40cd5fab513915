/*
 * Spawns energy spheres under the layer transform through a static Create method. Create forwards
 * to the most recently started instance, which builds the object and initialises it 2.5 units left
 * of the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class energysphereControl : MonoBehaviour
{
	public Transform layer;

	[NonSerialized()]
	public static energysphereControl Instance;

	private GameObject enemy;
	private Transform mainCamera;

	public virtual void  Start (){
		// Create reaches the scene only through Instance, so Start must run first.
		Instance = this;
		this.mainCamera = Camera.main.transform;
	}

	public virtual void  myCreate ( float Ycenter , float Ydif1 , float Ydif2 , float newsmoothTime , float newspeed ){
		// The new sphere bounces between Ycenter + Ydif1 and Ycenter - Ydif2; for example, 0, 2
		// and 1 give 2 and -1.
		this.enemy = OT.CreateObject ("Energysphere");
		this.enemy.transform.parent = this.layer;
		((energysphereFunctions)this.enemy.GetComponent (typeof(energysphereFunctions))).Initialize (this.mainCamera.position.x - 2.5f, Ycenter, Ycenter + Ydif1, Ycenter - Ydif2, newsmoothTime, newspeed);
	}

	public static void  Create ( float Ycenter , float Ydif1 , float Ydif2 , float newsmoothTime , float newspeed ){
		energysphereControl.Instance.myCreate (Ycenter, Ydif1, Ydif2, newsmoothTime, newspeed);
	}
}
