/*
 * Builds 181 random game descriptions in Start and logs them in batches. For each one, getArr
 * picks five distinct sentence indices from ust and five distinct feature indices from alt, and
 * checkArr tests whether an index is already taken.
 */
using UnityEngine;

public class desc : MonoBehaviour {

	/// <summary>
	/// Both arrays hold the five indices chosen for the current description, and getArr overwrites
	/// them every round.
	/// </summary>
	int[] _ust;
	int[] _alt;

	string[] ust = new string[]{
		"Challenging each other and winding roads await you.",
		"The hopping with the dust of the road and the vehicle to climb the mountain.",
		"Incredible graphics and complete the partitions made with a realistic map.",
		"Remove from your vehicle challenging corners and the high hills.",
		"Recover tool which has been stuck in the way of using the brake and accelerator buttons.",
		"A new section after each chapter with Level system is waiting for you.",
		"Please pay attention to the warning system in the start and end points.",
		"Prove you're a real car driver.",
		"Prevent the vehicle from falling down your mountain.",
		"Learn how to use the tool in a variety of climatic vegetation.",
		"Avoid the rocks and stones found around the damage t the vehicle.",
		"A great game is waiting for you.",
		"You can download and play for free.",
		"Our game will be constantly updated.",
		"Protect your vehicle from the mountain and the surrounding wildlife.",
		"A game full of adventure awaits you.",
		"Game you need to do now to download.",
		"A fun and challenging way to the right place to be masters of the drive.",
		"Download now!",
		"Do not forget to vote after playing."
	};

	string[] alt = new string[]{
		"- Spectacular car physics",
		"- Realistic graphics",
		"- A excellent large map",
		"- Realistic gas and brake system",
		"- Field Mode",
		"- Different camera angles",
		"- Challenging curves and bumps",
		"- Slippery floors",
		"- Incredible sound effects",
		"- Car driving experience from different angles",
		"- Level system",
		"- Increased difficulty system",
		"- Game menu screen",
		"- Long roads",
		"- The experience of driving in difficult road",
		"- Realistic driving training",
		"- Skidding and sliding wheels",
		"- Realistic mountains and hills",
		"- Changing weather conditions",
		"- Hill ups and downs",
		"- Brake feature",
		"- Ascent of the car rescue",
		"- Realistic graphics and environment",
		"- Actual traffic rules",
		"- Large map",
		"- Realistic car model",
		"- Car damage system",
		"- Touch gas system",
		"- Touch brake system",
		"- 20 different levels"
	};


	// Use this for initialization
	void Start () {
		string _temp = string.Empty;
		_ust = new int[5];
		_alt = new int[5];
		for (int j = 0; j < 181; j++) {

			getArr();

			// Printing happens at j = 0, 30, 60 and so on, before entry j is appended, so the
			// first print is empty and each later one holds the previous 30 entries.
			if(j%30==0){
				print(_temp); _temp = string.Empty;
			}

			string _us = string.Empty;
			string _al = string.Empty;
			for(int i=0; i<5; i++){
				// Sentences are joined by spaces into one paragraph, while features go one per
				// line.
				_us += ust[_ust[i]] + " ";
				_al += alt[_alt[i]] + "\n";
			}

			_temp += (j+1) + ". Oyun Description: \n" + _us + "\n Game Future \n" + _al + "\n\n";

		}
	}

	/// <summary>
	/// The first loop fills random indices, and these may repeat. Each slot is then replaced by a
	/// value found nowhere in the array, including its own old value, so the five final indices are
	/// all distinct.
	/// </summary>
	void getArr(){

		bool check = true;
		for (int i = 0; i < 5; i++) {
			_ust[i] = Random.Range(0, ust.Length);
			_alt[i] = Random.Range(0, alt.Length);
		}
		for (int  i = 0; i < 5; i++) {
			int newchange;
			do {
				newchange = Random.Range (0, ust.Length);
				check = checkArr (_ust, newchange);
			} while(check);
			_ust[i] = newchange;
		}
		check = true;
		for (int  i = 0; i < 5; i++) {
			int newchange;
			do {
				newchange = Random.Range (0, alt.Length);
				check = checkArr (_alt, newchange);
			} while(check);
			_alt[i] = newchange;
		}

	}

	/// <summary>
	/// Returns true if _value appears anywhere in _arr, otherwise false. For example, {3,7,7,1,9}
	/// with 7 gives true and with 4 gives false.
	/// </summary>
	bool checkArr(int[] _arr, int _value){
		bool check = false;
		for (int  i = 0; i < _arr.Length; i++) {
			if(_value == _arr[i] ){
				check = false;
				return true;
			}
		}
		return check;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
