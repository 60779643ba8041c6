/// <summary>
/// The settings PoolManager hands to the ObjectPool it makes for one prefab.
/// </summary>
[System.Serializable]
public class PoolParams {
    public int pooledAmount = 15;
    public bool willGrow;
    public int _nodeNumber;
}
