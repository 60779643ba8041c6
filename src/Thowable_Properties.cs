/// <summary>
/// Serializable holder for one damage value, _damage, with no behaviour.
/// </summary>
[System.Serializable]
public class Thowable_Properties {
    public float _damage;
}
