/*
 * Start builds 32 rows and logs them all in one print. Each row begins with seven distinct numbers
 * from getArr and is padded to 20 with repeats drawn from those seven.
 */
using UnityEngine;

public class generateArray : MonoBehaviour {

	private int[] arr;
	private int iCount;

	// Use this for initialization
	void Start () {

		arr = new int[7];
		for (int i = 0; i < 32; i++) {
			iCount++;
			arr = getArr();
			generateArr(20);
		}

		print (iCount + ". Dizi : " + _temp);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private string _temp = string.Empty;

	public void generateArr(int size){
		string a = string.Empty;
		// size must be at least arr.Length (7), or s_arr is indexed out of range.
		int[] s_arr = new int[size];
		for (int i = 0; i < arr.Length; i++) {
			s_arr[i] = arr[i];
			a += arr[i] + ",";
		}
		for (int i = arr.Length; i < size; i++) {
			s_arr[i] = arr[Random.Range(0, arr.Length)];
			a += s_arr[i] + ",";
		}
		_temp += "{" + a + "_},\n";
	}


	int[] getArr(){
		bool check = true;
		// Resetting to -1, which is never drawn, keeps checkArr from matching numbers left over
		// from the previous row.
		for (int i = 0; i < 7; i++)
			arr [i] = -1;
		for (int  i = 0; i < 7; i++) {
			int newchange;
			do {
				// This draws 1 to 34, then bumps 12 to 13 and 18 to 19, so 12 and 18 never appear.
				newchange = Random.Range (1, 35);
				if(newchange==12 || newchange == 18){
					newchange++;
				}
				check = checkArr (arr, newchange);
				
			} while(check);
			
			arr[i] = newchange;
		}
		return arr;
	}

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

}
