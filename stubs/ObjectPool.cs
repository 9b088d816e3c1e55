// A small working replacement of the object pool: each prefab keeps the copies recycled from it, and its
// next Spawn takes one of them before it makes a new copy.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
	static Dictionary<Component, Stack<Component>> pools = new Dictionary<Component, Stack<Component>>();
	static Dictionary<Component, Component> prefabs = new Dictionary<Component, Component>();

	public static void CreatePool<T>(this T prefab) where T : Component
	{
		if (!pools.ContainsKey(prefab)) pools[prefab] = new Stack<Component>();
	}
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{
		Stack<Component> pool = pools[prefab];
		T obj = pool.Count > 0 ? (T)pool.Pop() : null;
		if (obj == null)
		{
			obj = Object.Instantiate(prefab.gameObject).GetComponent<T>();
			prefabs[obj] = prefab;
		}
		obj.transform.position = position;
		obj.gameObject.SetActive(true);
		return obj;
	}
	public static void Recycle<T>(this T obj) where T : Component
	{
		obj.gameObject.SetActive(false);
		pools[prefabs[obj]].Push(obj);
	}
}
