/*
 * Loads a list of achievements from a text resource into a serializable profile that also holds a
 * score and a name, and answers unlock queries against that profile. Awake keeps the first manager
 * as the static instance and parses the resource into both dictionaries. Start then replaces the
 * working dictionary with the stats loaded by the serializer, saving the parsed profile when the
 * loaded dictionary is empty. IsUnlocked and UnlockAchievement use only the profile's dictionary,
 * and SaveAchievements persists that profile.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class AcheivementsData : ISerializable {
	public Dictionary<int, Achievement> acheivements = new Dictionary<int, Achievement> ();
	public int score;
	public string _name;

	public AcheivementsData() {
		score = 0;
		_name = "PROFILE";
	}
	/// <summary>
	/// Deserialization constructor: the keys read here must match those written in GetObjectData,
	/// or GetValue fails.
	/// </summary>
	public AcheivementsData(SerializationInfo info, StreamingContext ctxt){
		// need to handle values and convert them to reqired datatype
		score = (int)info.GetValue ("score", typeof(int));
		_name = (string)info.GetValue ("_name", typeof(string));
		acheivements = (Dictionary<int, Achievement>)info.GetValue("acheivements", typeof(Dictionary<int, Achievement>));
	}
	
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("score", score);
		info.AddValue("_name", _name);
		info.AddValue("acheivements", acheivements);
	}
}
public class AcheivementsManager : MonoBehaviour {

	public static AcheivementsManager instance;
	public AcheivementsData achievements = new AcheivementsData ();
	private TextAsset AcheivementData;
	public Dictionary<int, Achievement> _acheivements = new Dictionary<int, Achievement>();

	// Use this for initialization
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Destroy(this);
		}
		ParseTextFile ();
	}
	
	void Start () {
		// Deserialize the saved stats, also when an earlier manager has already loaded them; the
		// loaded dictionary replaces the one just parsed from the text resource.
		AcheivementsData data = AcheivmentsSerializer.instance.LoadStats(); 
		_acheivements = data.acheivements;
		if (_acheivements.Count == 0){
			Debug.LogError("Error! Player stats have not been loaded");
			AcheivmentsSerializer.instance.Save (achievements);
		} else if (data != null) {
			achievements = data;

		}
	}
	/// <summary>
	/// Clearing the static reference lets the next manager's Awake take the instance slot.
	/// </summary>
	public static void Reset () {
		instance = null;
	}
	public void SaveAchievements() {
		AcheivmentsSerializer.instance.Save (achievements);
	}

	// Update is called once per frame
	void Update () {
	
	}
	public bool IsUnlocked (int id) {
		Achievement achievement;
		// TryGetValue leaves achievement null for an unknown id, so unknown ids report false.
		achievements.acheivements.TryGetValue (id, out achievement);
		if (achievement != null) {
			return achievement._unlocked;
		}
		return false;
	}
	public void UnlockAchievement (int id) {
		Achievement achievement; 
		achievements.acheivements.TryGetValue (id, out achievement);
		if (achievement != null) {
			achievement._unlocked = true;
		}
	}

	private void ParseTextFile () {
		string line = string.Empty;
		int count = 0;
		string description = string.Empty;
		int _countAchievements = 0;
		bool _isUnlocked = false;
		
		// stored in resources file
		AcheivementData = Resources.Load("Achievements") as TextAsset;
		// The text is split on the newline character and no element is null, so the loop ends
		// through the break once count reaches lines.Length.
		string[] lines = AcheivementData.text.Split("\n"[0]);
		do {
			// each new line assign to lines
			if (count < lines.Length) {
				line = lines [count];
			} else {
				break;
			}
			if (line != null && line.Contains ("ID")) {
			} else if (line != null && line.StartsWith ("Description")) {
				// find the description of the achievement
				description = line;
			} else if (line != null && line.Contains ("isUnlocked true")) {
				_isUnlocked = true;
			} else if (line != null && line.Contains ("isUnlocked false")) {
				_isUnlocked = false;
			}
			// when at end of achievement add the achievement to dictionary
			if (line != null && line.Contains ("END")) {
				// Ids follow the order of END lines and start at 0, so three blocks get keys 0, 1
				// and 2, and ID lines are ignored. A block that lacks a Description or isUnlocked
				// line keeps the previous block's values. _text stores the whole Description line,
				// prefix included.
				Achievement achievement = new Achievement();
				achievement.id = _countAchievements;
				achievement._text = description;
				achievement._unlocked = _isUnlocked;
				_acheivements.Add (achievement.id, achievement);
				_countAchievements++;
			}
			count++;
		} while (line != null);

		// Indexing by i works because the keys run from 0 to Count-1. Both dictionaries end up
		// holding the same Achievement objects.
		for (int i = 0; i < _acheivements.Count; i++) {
			achievements.acheivements.Add(_acheivements[i].id,_acheivements[i]);
		}
	}
}
[System.Serializable]
public class Achievement {
	public bool _unlocked;
	public string _text;
	public int id;
}
