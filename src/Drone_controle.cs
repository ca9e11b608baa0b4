using System;
using UnityEngine;

/// <summary>
/// Скрипт управления дронами
/// </summary>

[Serializable]
public class Drone_controle : MonoBehaviour 
{
	
	public GameObject prop_FL, prop_FR, prop_RL, prop_RR; //Сюда поместим нащи объекты винтов (лопасти)
	public GameObject pObject; //Объект, который вращается
	public GameObject pCamFrnt; //Камера (Вид спереди)
	public Quaternion pTemp; //Кватернион вращения лопастей
	public float pPowerAngel = 0.05f; //Сила вращения
	public float pPowerSpeed = 1; //Сила скорости
	public float pPowerStabil = 0.05f; //Сила стабилизации
	public float pPowerRotate = 0.25f; //Сила вращения
	public float pPowerPoderSpeed = 0.25f; //Сила веса тяги
	
	//Local
	public float pRotateLopast = 20; //Скорость вращения лопастей
	float pTtime = 2;
	
	// Use this for initialization
	public virtual void Start ()
	{
		// The front camera stays off until the first contact turns it on in OnCollisionStay.
		pCamFrnt.camera.enabled = false;//Выключаем камерy движения вперед
	}
	
	//Проверка столкновения
	public virtual void OnCollisionStay (Collision collision)//Проверка совпадения
	{ 
		// Any collider in contact turns the front camera on, and nothing here turns it off again.
		if(collision.collider)
		{
			pCamFrnt.camera.enabled = true;
			
			//Выводим в консоль имя коллайдера
			print(collision.collider.name);
		}
	}
	
	// FixedUpdate is called once per physics step
	public virtual void FixedUpdate ()
	{
		//Интерполируем объект
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		
		//Компенсируем гравитацию
		rigidbody.AddForce(Vector3.up * 9.8f);
		
		//Вращение лопастей
		prop_FL.transform.Rotate(Vector3.forward, pRotateLopast, Space.Self);
		// Diagonal pairs share a direction: FL and RR turn one way, FR and RL the other.
		prop_FR.transform.Rotate(Vector3.forward, -pRotateLopast, Space.Self);
		prop_RL.transform.Rotate(Vector3.forward, -pRotateLopast, Space.Self);
		prop_RR.transform.Rotate(Vector3.forward, pRotateLopast, Space.Self);
		
		//Стабилизация
		float pH = transform.localEulerAngles.x;
		// localEulerAngles run from 0 to 360, so a tilt of -10 reads as 350; within 5 degrees
		// either way no correction is applied.
		float pV = transform.localEulerAngles.z;
		// The torque always opposes the tilt, at pPowerStabil per step.
		if(pH > 5 && pH < 180) rigidbody.AddRelativeTorque(Vector3.right * -pPowerStabil);
		if(pH < 355 && pH > 180) rigidbody.AddRelativeTorque(Vector3.right * pPowerStabil);
		
		if(pV > 5 && pV < 180) rigidbody.AddRelativeTorque(Vector3.forward * -pPowerStabil);
		if(pV < 355 && pV > 180) rigidbody.AddRelativeTorque(Vector3.forward * pPowerStabil);
		
		//Вверх
		if(Input.GetKey(KeyCode.W))
		{
			// This force is along world up, unlike the arrow-key lift, which follows the tilted
			// body.
			rigidbody.AddForce(Vector3.up * pPowerSpeed);//Меняем силу вверх
			
			// Releasing W sets the speed to 30, not back to the starting 20.
			pRotateLopast = 45;//Добавляем оборотов лопастям
			
			// The key checks run in order, so the pitch from a later held key overrides an earlier
			// one in the same step.
			audio.pitch = 1.4f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.W))
		{
			pRotateLopast = 30;//Вменяем обороты лопастей к норме
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Вниз
		if(Input.GetKey(KeyCode.S))
		{
			rigidbody.AddForce(Vector3.up * -pPowerSpeed);//Меняем силу вниз
			
			audio.pitch = 0.9f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
		
		//Вправо
		if(Input.GetKey(KeyCode.D))
		{
			rigidbody.AddRelativeTorque(Vector3.up * pPowerRotate);//Добавляем вращение
			
			audio.pitch = 1.35f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.D))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Влево
		if(Input.GetKey(KeyCode.A))
		{
			rigidbody.AddRelativeTorque(Vector3.up * -pPowerRotate);//Меняем вращение
			
			audio.pitch = 1.35f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.A))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Вперед
		if(Input.GetKey(KeyCode.RightArrow))
		{
			// With the defaults this pushes 1.5 along local back and 0.25 up.
			rigidbody.AddRelativeForce(Vector3.forward * -pPowerSpeed * 1.5f);//Меняем силу назад
			rigidbody.AddRelativeForce(Vector3.up * pPowerPoderSpeed);//Добавляем силу вверх
			// The default tilt torque of 0.05 equals pPowerStabil, so past 5 degrees the two
			// cancel and the tilt stops growing.
			rigidbody.AddRelativeTorque(Vector3.right * -pPowerAngel);//Добавляем вращение вперед
			
			audio.pitch = 1.3f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Назад
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			rigidbody.AddRelativeForce(Vector3.forward * pPowerSpeed * 1.5f);//Меняем силу вперед
			rigidbody.AddRelativeForce(Vector3.up * pPowerPoderSpeed);//Добавляем силу вверх
			rigidbody.AddRelativeTorque(Vector3.right * pPowerAngel);//Добавляем вращение назад
			
			audio.pitch = 1.3f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Вправо
		if(Input.GetKey(KeyCode.UpArrow))
		{
			rigidbody.AddRelativeForce(Vector3.right * pPowerSpeed);//Добавляем силу вправо
			rigidbody.AddRelativeForce(Vector3.up * pPowerPoderSpeed);//Добавляем силу вверх
			rigidbody.AddRelativeTorque(Vector3.forward * -pPowerAngel);//Добавляем вращение вправо
			
			audio.pitch = 1.3f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
			
		//Влево
		if(Input.GetKey(KeyCode.DownArrow))
		{
			rigidbody.AddRelativeForce(Vector3.right * -pPowerSpeed);//Добавляем силу влево
			rigidbody.AddRelativeForce(Vector3.up * pPowerPoderSpeed);//Добавляем силу вверх
			rigidbody.AddRelativeTorque(Vector3.forward * pPowerAngel);//Добавляем вращение влево
			
			audio.pitch = 1.3f;//Меняем тон мотора
		}
		if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			audio.pitch = 1;//Меняем тон мотора к норме
		}
	}
}
