/*
 * Static helpers that play or stop sounds and particle effects by looking up scene objects by name
 * on every call. No references are cached, so each named object must be active when its helper
 * runs; otherwise Find returns null and the component lookup throws.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



namespace TS

{
	public class Sound_Manager : MonoBehaviour

	{





		public static void Play_Sound(string audio)

		{

			GameObject.Find(audio).GetComponent<AudioSource>().Play();

		}



		/// <summary>
		/// Unlike the one-argument form, this overload stops the named source instead of playing
		/// it.
		/// </summary>
		public static void Play_Sound(string audio, int i)



		{

			GameObject.Find(audio).GetComponent<AudioSource>().Stop();



		}



		public static void Click()

		{

			GameObject.Find("click").GetComponent<AudioSource>().Play();

		}

		public static void Click2()

		{

			GameObject.Find("click2").GetComponent<AudioSource>().Play();

		}

		public static void Taske_Complete()

		{

			GameObject.Find("taske").GetComponent<AudioSource>().Play();

		}



		public static void Good_Job()

		{

			GameObject.Find("goodJob").GetComponent<AudioSource>().Play();

		}

		public static void Cartoon_Sound()
		{

			 GameObject.Find("cartoon").GetComponent<AudioSource>().Play();

		}

		public static void Drop_Sound()
		{

			 GameObject.Find("drop").GetComponent<AudioSource>().Play();

		}

		/// <summary>
		/// Plays the same sound as Taske_Complete, together with the hit particles.
		/// </summary>
		public static void Hit()
		{
		 
			GameObject.Find("taske").GetComponent<AudioSource>().Play();
			GameObject.Find("hit").GetComponent<ParticleSystem>().Play();

		}



		/// <summary>
		/// Starts both particle systems before the well done voice, which it plays through
		/// Well_Done.
		/// </summary>
		public static void Scene_Complete()

		{

			GameObject.Find("comp_part").GetComponent<ParticleSystem>().Play();	

			GameObject.Find("stardd").GetComponent<ParticleSystem>().Play();

			Well_Done();



		}



		/// <summary>
		/// Calls Taske_Complete after starting the particles, so both effects begin in the same
		/// call.
		/// </summary>
		public static void Taske_Complete_Stars()

		{

			GameObject.Find("Taske_Complete").GetComponent<ParticleSystem>().Play();

			Taske_Complete();

		}

		/// <summary>
		/// Takes the object name like the string overloads above, but needs a ParticleSystem on
		/// that object.
		/// </summary>
		public static void Particles_Play(string ob)

		{

			GameObject.Find(ob).GetComponent<ParticleSystem>().Play();



		}

		public static void Well_Done()

		{

			GameObject.Find("well_done").GetComponent<AudioSource>().Play();



		}

		public static void Nice()

		{

			GameObject.Find("nice").GetComponent<AudioSource>().Play();



		}

		public static void Great()

		{

			GameObject.Find("great").GetComponent<AudioSource>().Play();



		}

		public static void New_Stars()

		{

			GameObject.Find("new_stars").GetComponent<ParticleSystem>().Play();



		}

		public static void Mini_Taske()

		{

			GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();



		}





	}



}
