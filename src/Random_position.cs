/*
 * Moves this object to one of five preset points when it starts. When ifTrigger is set it stays
 * where it is and instead runs a timed loop while an object named "Drone" is inside its trigger.
 */
using UnityEngine;

[System.Serializable]
public class Random_position : MonoBehaviour
{
	public Transform pRandTransform_01; 
	public Transform pRandTransform_02; 
	public Transform pRandTransform_03; 
	public Transform pRandTransform_04; 
	public Transform pRandTransform_05; 
	public int pMaxRand  = 5; 
	
	public bool ifTrigger; 
	public Transform pInstantObj; 
	public Transform pInstantPosition; 
	
	private int pTransformPosCount; 
	private int pTemp; 
	private Transform inst; 
	private bool ifCollide; 

	public int pGener; 
	
	public virtual void Start()
	{
		// Random.Range with ints excludes its maximum, hence the +1. With pMaxRand at 5 the result
		// is 1 to 5, and any result above 5 leaves the position unchanged.
		pTransformPosCount = Random.Range(1, pMaxRand + 1);
		
		if (!ifTrigger)
		{
			if (pTransformPosCount == 1)
			{
				transform.position = pRandTransform_01.position;
			}
			
			if (pTransformPosCount == 2)
			{
				transform.position = pRandTransform_02.position;
			}
			
			if (pTransformPosCount == 3)
			{
				transform.position = pRandTransform_03.position;
			}
			
			if (pTransformPosCount == 4)
			{
				transform.position = pRandTransform_04.position;
			}
			
			if (pTransformPosCount == 5)
			{
				transform.position = pRandTransform_05.position;
			}
			
		}
		
	}
	
	public virtual void InstatObects()
	{
		
	}
	
	public virtual void OnTriggerStay( Collider other )
	{
		if (ifTrigger && other.collider.name == "Drone")
		{
			ifCollide = true;
		}
		
	}
	
	public virtual void OnTriggerExit( Collider other )
	{
		if (ifTrigger && other.collider.name == "Drone")
		{
		}
		
	}
	
	public virtual void FixedUpdate()
	{
		// pTemp passes 60 on the 61st fixed step, so InstatObects runs every 61 steps, and the
		// loop stops after the 11th call. OnTriggerStay sets ifCollide again while the drone is
		// still inside, which restarts it.
		if (ifCollide)
		{
			pTemp++;
			
			if (pTemp > 60)
			{
				pGener++;
				pTemp = 0;
				InstatObects();
			}
			
			if (pGener > 10)
			{
				ifCollide = false;
				pGener = 0;
			}
			
		}
		
	}
	
	public virtual void Main()
	{
	}
	
}
