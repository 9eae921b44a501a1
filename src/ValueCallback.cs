/// <summary>
/// Generic callback delegate that receives one value of type T and returns nothing.
/// </summary>
[System.Serializable]
public delegate void ValueCallback<T>(T value);
