/*
 * Makes four lamp objects blink for 3 s and then leaves them all lit. AnimLampochki sets the blink
 * period and the ifAnim flag that Update reads. pComplAnim stops a second call from starting while
 * a run is still in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Lampochki : MonoBehaviour
{
	public GameObject FL_lampa;

	public GameObject FR_lampa;

	public GameObject RL_lampa;

	public GameObject RR_lampa;

	private float pTimer;

	private bool ifAnim;

	private float pDelta;

	private bool pComplAnim;

	public Lampochki ()
	{
		this.pComplAnim = true;
	}

	public virtual void Start ()
	{
		StartCoroutine(this.AnimLampochki(1));
	}

	public virtual IEnumerator AnimLampochki ( float Delta  )
	{
		if (this.pComplAnim)
		{
			this.pDelta = Delta;
			this.ifAnim = true;
			this.pComplAnim = false;
			yield return new WaitForSeconds(3);
			this.ifAnim = false;
			this.FL_lampa.SetActiveRecursively(true);
			this.FR_lampa.SetActiveRecursively(true);
			this.RL_lampa.SetActiveRecursively(true);
			this.RR_lampa.SetActiveRecursively(true);
			this.pComplAnim = true;
		}
	}

	public virtual void Update ()
	{
		if (this.ifAnim)
		{
			this.pTimer += 1 * Time.deltaTime;
			// With Delta 1, the lamps go off when pTimer falls between 0.5 and 0.55 s, stay off,
			// and come back on once pTimer exceeds 1 s, when the timer resets. A frame longer than
			// 0.05 s can step over the off window.
			if (this.pTimer <= this.pDelta / 2 || this.pTimer >= this.pDelta / 2 + 0.05f)
			{
				if (!(this.pTimer <= this.pDelta))
				{
					this.FL_lampa.SetActiveRecursively(true);
					this.FR_lampa.SetActiveRecursively(true);
					this.RL_lampa.SetActiveRecursively(true);
					this.RR_lampa.SetActiveRecursively(true);
					this.pTimer = 0;
				}
			}
			else
			{
				this.FL_lampa.SetActiveRecursively(false);
				this.FR_lampa.SetActiveRecursively(false);
				this.RL_lampa.SetActiveRecursively(false);
				this.RR_lampa.SetActiveRecursively(false);
			}
		}
	}

	public virtual void Main ()
	{
	}
}
