using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Анимация людей
/// </summary>

[Serializable]
public class Chelovec_anim : MonoBehaviour 
{
	
	public AnimationClip IdleClip; //Клип анимации Idle (постойте)
	public AnimationClip StartClip; //Клип анимации Start (Радуйтесь)
	public AnimationClip ClapClip; //Клип анимации Clap (аплодируйте)
	public AudioClip AudioStart; //Аудиоклип стартового звука
	public AudioClip AudioClap; //Аудиоклип аплодисментов (Clap)
	
	public bool ifAllwaysAnim;
	
	// Use this for initialization
	public virtual void Start ()
	{
		//Перебираем всех скелетов "людей" в дочерней иерархии и прикрепляем клипы анимации
		for(int i = 0; i < transform.childCount; ++i)
		{
			// These names are what Anim_People crossfades to, so every child needs an Animation
			// component.
			transform.GetChild(i).gameObject.animation.AddClip(IdleClip, "idle");//Idle анимация
			transform.GetChild(i).gameObject.animation.AddClip(StartClip, "celebration");//Start анимация
			transform.GetChild(i).gameObject.animation.AddClip(ClapClip, "applause");//Clap анимация
			transform.GetChild(i).gameObject.animation.wrapMode = WrapMode.Loop;
		}
		
		// Begins in idle, and idle calls audio.Stop, so an AudioSource is expected on this object.
		Anim_People(1);
	}
	
	//Включение анимаций людей
	public virtual void Anim_People (int index)
	{
		// Every child runs the branch for index; a value other than 1, 2 or 3 changes nothing.
		for(int i = 0; i < transform.childCount; ++i) if(index == 1)
		{
			transform.GetChild(i).gameObject.animation.CrossFade("idle");
			// Each figure gets its own speed from 0.5 to 1.5, so the crowd does not move in step.
			transform.GetChild(i).gameObject.animation["idle"].speed = UnityEngine.Random.Range(0.5f, 1.5f);
			//Отключим звуки
			audio.Stop();
		}
		else if(index == 2)
		{
			transform.GetChild(i).gameObject.animation.CrossFade("celebration");
			transform.GetChild(i).gameObject.animation["celebration"].speed = UnityEngine.Random.Range(0.5f, 1.5f);
			//Включаем звук
			audio.clip = AudioStart;
			audio.Play();
			
			StartCoroutine(Anim_People_Idle());
		}
		else if(index == 3)
		{
			transform.GetChild(i).gameObject.animation.CrossFade("applause");
			transform.GetChild(i).gameObject.animation["applause"].speed = UnityEngine.Random.Range(0.5f, 1.5f);
			//Включаем звук
			audio.clip = AudioClap;
			audio.Play();
			
			StartCoroutine(Anim_People_Idle());
		}
	}
	
	//Через 4 сек. задержки выключим анимации
	public virtual IEnumerator Anim_People_Idle ()
	{
		// Each call with 2 or 3 starts its own wait, and a later key press does not cancel an
		// earlier one.
		yield return new WaitForSeconds(4);
		Anim_People(1);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		//БЛОК ДЛЯ ПРОВЕРКИ АНИМАЦИИ
		if(Input.GetKeyDown("1")) Anim_People(1);
		// GetKeyDown is true only in the frame the key goes down, so one press makes one switch.
		if(Input.GetKeyDown("2")) Anim_People(2);
		if(Input.GetKeyDown("3")) Anim_People(3);
	}
}
