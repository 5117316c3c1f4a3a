/*
 * Keeps a fixed array of inactive copies of one prefab, and the array never grows. CreatePool must
 * run before GetObject, which activates and returns the first inactive copy, or null when all are
 * active. Deactivating a copy returns it to the pool.
 */
using UnityEngine;

public class Pool : MonoBehaviour {

	GameObject[] ObjectPool;
	GameObject ObjectToPool;
	
	public void CreatePool(GameObject ObjectToPool,int numberOfObjects)
	{
		ObjectPool = new GameObject[numberOfObjects];
		this.ObjectToPool = ObjectToPool;
		
		for(int i=0;i<ObjectPool.Length;i++)
		{
			ObjectPool[i] = (GameObject)Object.Instantiate(ObjectToPool);
			ObjectPool[i].SetActive(false);
		}

	}
	
	public GameObject GetObject()
	{
		for(int i=0;i<ObjectPool.Length;i++)
		{
			// A destroyed copy tests false and is replaced with a new one, handed out at once.
			if(ObjectPool[i])
			{
				if(!ObjectPool[i].activeSelf)
				{
					ObjectPool[i].SetActive(true);
					return ObjectPool[i];                                                                                                                     
				}
			}
			else
			{
				ObjectPool[i] = (GameObject)Object.Instantiate(ObjectToPool);

				ObjectPool[i].SetActive(true);
				return ObjectPool[i];
			}
		}
		
		return null;
	}

}
