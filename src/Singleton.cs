/*
 * Lazily creates one shared T on the first read of instance and returns it afterwards.
 */
using System;

// 单管理类的基类
public class Singleton<T> where T : class,new()
{
    private static T _instance;

    public static T instance {
        get {
            if(_instance == null)
                _instance = Activator.CreateInstance<T>();
            return _instance;
        }
    }
}
