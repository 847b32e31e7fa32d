/*
 * Holds static settings read through the class rather than through an instance: a name string, an
 * identifier prefix, a version number and a list of package identifiers. The Unity hooks below do
 * nothing.
 */
using UnityEngine;

public class InitGame : MonoBehaviour
{
	public static int CAR = 14;
	public static string COMPANY_NAME = "Soltenor";
	public static string BUNDLE_ID = "com.callavik.";
	public static int versiyon = 3;

	/// <summary>
	/// Each entry is the BUNDLE_ID prefix followed by one name, so editing that prefix does not
	/// change these strings. The array has 15 entries, indexed 0 to 14.
	/// </summary>
	public static string[] nameSpca = new string[]{"com.callavik.lionsimulation","com.callavik.crocodilesimulation","com.callavik.hyenasimulation","com.callavik.hippopotamussimulation",
	"com.callavik.rhinocerossimulation","com.callavik.gorillasimulation","com.callavik.cheetahsimulation","com.callavik.elephantsimulation","com.callavik.foxsimulation","com.callavik.pbearsimulation",
	"com.callavik.tigersimulation","com.callavik.wolfsimulation","com.callavik.buffalosimulation","com.callavik.bearsimulation","com.callavik.leoparsimulation"};
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
	}
}
