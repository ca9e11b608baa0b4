/*
 * Switches between the weapons held as children of this object. Start restores the index saved
 * under "CmaView". Update sends a "Fire" message on space to every component here and in the
 * children. Keys 1 to 3 call SelectWeapon and tell the "GUI_But_Weapon_Change" object which image
 * to show, while key 4 only updates that image. SelectWeapon keeps one child active and sets the
 * fire button and the two aim overlays to match.
 */
using UnityEngine;

[System.Serializable]
public class PlayerWeapons : MonoBehaviour
{
	public GameObject ButtonFire; 
	public GameObject aim_Mashine; 
	public GameObject aim_Rocket; 
	public GameObject Cam_External; 
	public int Weapon_Marker; 
	public int Weapon_Pitard; 
	
	
	public virtual void Start()
	{
		SelectWeapon(PlayerPrefs.GetInt("CmaView"));
		
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown("space"))
		{
			BroadcastMessage("Fire");
		}
		
		if (Input.GetKeyUp("1"))
		{
			SelectWeapon(0);
			GameObject.Find("GUI_But_Weapon_Change").BroadcastMessage("WeaponImgSelect", 0);
			Cam_External.SetActiveRecursively(false);
		}
		else
		{
			if (Input.GetKeyUp("2"))
			{
				SelectWeapon(1);
				GameObject.Find("GUI_But_Weapon_Change").BroadcastMessage("WeaponImgSelect", 1);
				Cam_External.SetActiveRecursively(false);
			}
			else
			{
				if (Input.GetKeyUp("3"))
				{
					SelectWeapon(2);
					GameObject.Find("GUI_But_Weapon_Change").BroadcastMessage("WeaponImgSelect", 2);
					Cam_External.SetActiveRecursively(false);
				}
				else
				{
					if (Input.GetKeyUp("4"))
					{
						GameObject.Find("GUI_But_Weapon_Change").BroadcastMessage("WeaponImgSelect", 3);
					}
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Child 0 turns on only when "WeaponMarker" is nonzero, and child 1 only when "WeaponPitard"
	/// is nonzero; otherwise the chosen child stays off and all three controls hide. Child 2 is
	/// first switched off by that fallback branch and then back on below, so the order of the two
	/// checks matters. An index at or beyond childCount switches every child off and leaves the
	/// controls as they were.
	/// </summary>
	public virtual void SelectWeapon( int index )
	{
		Weapon_Marker = PlayerPrefs.GetInt("WeaponMarker");
		Weapon_Pitard = PlayerPrefs.GetInt("WeaponPitard");
		
		for (int i = 0; i < transform.childCount; i++)
		{
			
			if (i == index)
			{
				
				if (i == 0 && Weapon_Marker != 0)
				{
					transform.GetChild(i).gameObject.SetActiveRecursively(true);
					ButtonFire.active = true;
					aim_Mashine.active = true;
					aim_Rocket.active = false;
				}
				else
				{
					if (i == 1 && Weapon_Pitard != 0)
					{
						transform.GetChild(i).gameObject.SetActiveRecursively(true);
						ButtonFire.active = true;
						aim_Mashine.active = false;
						aim_Rocket.active = true;
					}
					else
					{
						transform.GetChild(i).gameObject.SetActiveRecursively(false);
						ButtonFire.active = false;
						aim_Mashine.active = false;
						aim_Rocket.active = false;
					}
					
				}
				
				if (i == 2)
				{
					transform.GetChild(i).gameObject.SetActiveRecursively(true);
					ButtonFire.active = false;
					aim_Mashine.active = false;
					aim_Rocket.active = false;
				}
				
				if (i == 3)
				{
					ButtonFire.active = false;
					aim_Mashine.active = false;
					aim_Rocket.active = false;
				}
				
			}
			else
			{
				transform.GetChild(i).gameObject.SetActiveRecursively(false);
			}
			
		}
		
	}
	
	public virtual void Main()
	{
	}
	
}
