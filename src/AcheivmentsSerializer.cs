using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Keeps the achievements in a file under Application.persistentDataPath.
/// </summary>
public class AcheivmentsSerializer : MonoBehaviour {

    public static AcheivmentsSerializer instance;

    void Awake () {
        instance = this;
    }

    string FilePath () {
        return Path.Combine(Application.persistentDataPath, "achievements.dat");
    }

    public void Save (AcheivementsData data) {
        using (FileStream file = File.Create(FilePath())) {
            new BinaryFormatter().Serialize(file, data);
        }
    }

    /// <summary>
    /// Without a saved file there is nothing to read, and a new empty set is returned.
    /// </summary>
    public AcheivementsData LoadStats () {
        if (!File.Exists(FilePath())) {
            return new AcheivementsData();
        }
        using (FileStream file = File.OpenRead(FilePath())) {
            return (AcheivementsData)new BinaryFormatter().Deserialize(file);
        }
    }
}
