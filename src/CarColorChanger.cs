/*
 * Paints one car model's body, glass and four tyres with materials picked by colour numbers stored
 * in PlayerPrefs. The IsPlayer flags set on the component choose which car's keys are read. Each
 * stored number is 1-based and indexes the matching material array after one is subtracted. Start
 * registers the component as Inst and paints once. Afterwards the buy popup writes a new
 * selected-colour key and then calls UpdateCarBodyColors through Inst, so the shown car picks up
 * the purchase at once.
 */
using UnityEngine;

public class CarColorChanger : MonoBehaviour {

	public bool IsBody;
	public bool IsGlass;
	public bool IsTyre;

	/// <summary>
	/// Body, Glass and the four tyre objects must each carry a MeshRenderer; the four tyres always
	/// receive the same material.
	/// </summary>
	public GameObject Body;
	public GameObject Glass;
	public GameObject Tyre1;
	public GameObject Tyre2;
	public GameObject Tyre3;
	public GameObject Tyre4;

	/// <summary>
	/// Each flag selects the PlayerCarN keys for car N. The blocks run in order from 1 to 12 with
	/// no else, so if several flags are set the highest-numbered one paints last and wins. With no
	/// flag set, the method changes nothing.
	/// </summary>
	public bool IsPlayer1;
	public bool IsPlayer2;
	public bool IsPlayer3;
	public bool IsPlayer4;
	public bool IsPlayer5;
	public bool IsPlayer6;
	public bool IsPlayer7;
	public bool IsPlayer8;
	public bool IsPlayer9;
	public bool IsPlayer10;
	public bool IsPlayer11;
	public bool IsPlayer12;

	/// <summary>
	/// Set in Start, and by CarSelManager's Next and Prev to the car they show, so a call through
	/// Inst repaints the car on show.
	/// </summary>
	public static CarColorChanger Inst;

	/// <summary>
	/// Each array is indexed by the stored colour number minus one, so colour 1 is element 0. A
	/// stored value must lie between 1 and the array length. An absent key reads as 0 and gives
	/// index -1, which throws IndexOutOfRangeException.
	/// </summary>
	public Material[] CarBodyColors;
	public Material[] CarTyreColors;
	public Material[] CarGlassColors;
	// Use this for initialization
	void Start () {

		Inst = this;
		UpdateCarBodyColors();
	}

	/// <summary>
	/// Reads the selected colour for each part of the flagged car and assigns that material to the
	/// part's MeshRenderer. The buy popup calls this after it writes a selected-colour key, so the
	/// new key is already stored when it is read here.
	/// </summary>
	public void UpdateCarBodyColors(){

		
		if(IsPlayer1){
			// Example: with PlayerCar1BodySelectedColor set to 2, the body gets CarBodyColors[1].
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar1BodySelectedColor") - 1];

			// Glass uses its own key and its own array, so the glass colour is independent of the
			// body colour.
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar1GlassSelectedColor") - 1];

			// All four wheels read the same tyre key, so they always share one material.
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar1TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar1TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar1TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar1TyreSelectedColor") - 1];

		}

		// Car 2 follows the same steps with PlayerCar2 keys; if IsPlayer1 is also set, this block
		// paints over it.
		if(IsPlayer2){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar2BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar2GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar2TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar2TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar2TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar2TyreSelectedColor") - 1];
		}

		// Car 3 example: with PlayerCar3TyreSelectedColor set to 4, all four wheels get
		// CarTyreColors[3].
		if(IsPlayer3){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar3BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar3GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar3TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar3TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar3TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar3TyreSelectedColor") - 1];
		}

		// Car 4 reads PlayerCar4 keys; a stored glass colour of 1 gives CarGlassColors[0].
		if(IsPlayer4){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar4BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar4GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar4TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar4TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar4TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar4TyreSelectedColor") - 1];
		}
		
		// Car 5 reads PlayerCar5 keys, and each key needs a value from 1 to the length of its
		// array.
		if(IsPlayer5){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar5BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar5GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar5TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar5TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar5TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar5TyreSelectedColor") - 1];
		}
		
		// Car 6 reads PlayerCar6 keys; a missing body key reads as 0 and indexes
		// CarBodyColors[-1].
		if(IsPlayer6){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar6BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar6GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar6TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar6TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar6TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar6TyreSelectedColor") - 1];
		}
		
		// Car 7 uses PlayerCar7 keys for the body, the glass and the shared tyre material.
		if(IsPlayer7){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar7BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar7GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar7TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar7TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar7TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar7TyreSelectedColor") - 1];
		}

		// Car 8 uses PlayerCar8 keys in the same order: body, then glass, then the four wheels.
		if(IsPlayer8){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar8BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar8GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar8TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar8TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar8TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar8TyreSelectedColor") - 1];
		}

		// Car 9 reads PlayerCar9 keys.
		if(IsPlayer9){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar9BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar9GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar9TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar9TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar9TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar9TyreSelectedColor") - 1];
		}

		// For car 10 the key names contain the two-digit number, e.g.
		// PlayerCar10BodySelectedColor. This matches what BuyPopupForColors writes when
		// CurrentCount is 10.
		if(IsPlayer10){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar10BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar10GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar10TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar10TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar10TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar10TyreSelectedColor") - 1];
		}
		
		// Car 11 reads PlayerCar11 keys.
		if(IsPlayer11){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar11BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar11GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar11TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar11TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar11TyreSelectedColor") - 1];
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar11TyreSelectedColor") - 1];
		}
		
		// Car 12 is checked last, so when it is flagged its materials are the ones left on the
		// model.
		if(IsPlayer12){
			Body.gameObject.GetComponent<MeshRenderer>().material = CarBodyColors[ PlayerPrefs.GetInt("PlayerCar12BodySelectedColor") - 1];
			
			Glass.gameObject.GetComponent<MeshRenderer>().material = CarGlassColors[ PlayerPrefs.GetInt("PlayerCar12GlassSelectedColor") - 1];
			
			Tyre1.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar12TyreSelectedColor") - 1];
			Tyre2.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar12TyreSelectedColor") - 1];
			Tyre3.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar12TyreSelectedColor") - 1];
			// Each wheel repeats the same key lookup, so all four always match.
			Tyre4.gameObject.GetComponent<MeshRenderer>().material = CarTyreColors[ PlayerPrefs.GetInt("PlayerCar12TyreSelectedColor") - 1];
		}


	}
}
