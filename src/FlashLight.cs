using UnityEngine;

[RequireComponent (typeof(Light))]
public class FlashLight : MonoBehaviour
{
	//a variable for how fast it gets darker
	public float LightMult = 2.0f;

	/// <summary>
	/// Intensity drops by LightMult each second. At 2, a light of intensity 8 reaches zero after 4
	/// seconds.
	/// </summary>
	void Update()
	{
		//If there is no Light component on this object
		if(!GetComponent<Light>()){
			//We do nothing i.e. nothing else in the update function is called
			return;
		}
		
		//fade out the light intensity for each second that passes
		GetComponent<Light>().intensity -= LightMult * Time.deltaTime;
	}
}
