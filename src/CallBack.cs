/// <summary>
/// 委托声明
/// </summary>
public delegate void CallBack( );


/// <summary>
/// 委托声明
/// </summary>
public delegate void CallBack<T>(T t);

/// <summary>
/// 委托声明
/// </summary>
public delegate void CallBack<T, V>(T t, V v);

/// <summary>
/// 委托声明
/// </summary>
public delegate void CallBack<T, V, U>(T t , V v , U u);
