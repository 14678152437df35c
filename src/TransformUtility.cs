/*
 * Extension methods returning every descendant GameObject, nested or direct, of a GameObject or
 * component, excluding the object itself.
 */
using UnityEngine;
using System.Linq;

public static class TransformUtility {
	public static GameObject[] GetChildren(this GameObject self, bool includeInactive = false) {
		// The search includes self's own transform, so it is filtered out.
		return self.GetComponentsInChildren<Transform>(includeInactive)
				.Where(c => c != self.transform)
				.Select(c => c.gameObject)
				.ToArray();
	}

	public static GameObject[] GetChildren(this Component self, bool includeInactive = false) {
		return self.GetComponentsInChildren<Transform>(includeInactive)
				.Where(c => c != self.transform)
				.Select(c => c.gameObject)
				.ToArray();
	}
}
