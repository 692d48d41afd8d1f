/*
 * On collision with any object whose tag appears in Tag, plays one random clip from SoundOnHit at
 * this object's position.
 */
using UnityEngine;

public class FlightOnHit : MonoBehaviour {
		public AudioClip[] SoundOnHit;
		public int Damage = 100;
		public string[] Tag = new string[] {"Terrain"};
	
		void Start () 
		{
			
		}
	  	void OnCollisionEnter(Collision collision) {
			bool checkCollisionTag = false;
			for(int i=0;i<Tag.Length;i++){
				// if collider hit the terrain or sea water
				if (collision.gameObject.CompareTag(Tag[i])){
					checkCollisionTag = true;
				}
			}
			if(checkCollisionTag){
				// An empty array plays nothing; the exclusive maximum keeps the index in range.
				if ( SoundOnHit.Length > 0){
						AudioSource.PlayClipAtPoint(SoundOnHit[Random.Range(0,SoundOnHit.Length)],transform.position) ;
				}
			}	
	    }
}
