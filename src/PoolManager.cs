/*
 * Keeps a list of copies for each prefab and returns the first inactive one, moved, turned and
 * switched on, making a new copy only when every copy is in use. The name overload looks the
 * prefab up in prefabs first. Awake sets the shared instance, so it must run before any Spawn.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses inactive copies of a prefab before making new ones; prefabs lists those asked for by name.
/// </summary>
public class PoolManager : MonoBehaviour
{
	static PoolManager instancia;
	public GameObject[] prefabs=new GameObject[0];
	readonly Dictionary<GameObject,List<GameObject>> piscinas=new Dictionary<GameObject,List<GameObject>>();

	void Awake()
	{
		instancia=this;
	}

	public static Transform Spawn(string prefabName, Vector3 donde, Quaternion giro)
	{
		return Spawn(System.Array.Find(instancia.prefabs,p=>p.name==prefabName),donde,giro);
	}

	public static Transform Spawn(GameObject prefab, Vector3 donde, Quaternion giro)
	{
		if(!instancia.piscinas.TryGetValue(prefab,out var piscina))
		{
			piscina=instancia.piscinas[prefab]=new List<GameObject>();
		}
		GameObject objeto=piscina.Find(o=>!o.activeSelf);
		if(objeto==null)
		{
			objeto=Instantiate(prefab);
			piscina.Add(objeto);
		}
		objeto.transform.position=donde;
		objeto.transform.rotation=giro;
		objeto.SetActive(true);
		return objeto.transform;
	}
}
