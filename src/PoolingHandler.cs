using System.Collections.Generic;
using UnityEngine;

/// <summary>Keeps one pool of released objects per kind, for reuse.</summary>
public class PoolingHandler : MonoBehaviour {
	public enum GONAME {EXTRALIFE}

	Dictionary<GONAME, PooledList> pools = new Dictionary<GONAME, PooledList>();

	public PooledList GetPooledList(GONAME name) {
		PooledList pool;
		if (!pools.TryGetValue(name, out pool)) {
			pool = new PooledList();
			pools[name] = pool;
		}
		return pool;
	}

	public class PooledList {
		public List<GameObject> elements = new List<GameObject>();

		public void ReleaseElement(GameObject obj, bool deactivate) {
			if (!elements.Contains(obj)) {
				elements.Add(obj);
			}
			if (deactivate) {
				obj.SetActive(false);
			}
		}
	}
}
