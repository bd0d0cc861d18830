/*
 * Four output targets, with bakeIntoPrefab first at value 0.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core{
	public enum MB_OutputOptions{
			bakeIntoPrefab,
			bakeMeshsInPlace,
			bakeTextureAtlasesOnly,
			bakeIntoSceneObject,
	}
}
