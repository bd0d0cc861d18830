/*
 * Tells plain mesh renderers apart from skinned mesh renderers.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core
{
	public enum MB_RenderType
	{
		meshRenderer,
		skinnedMeshRenderer
	}
}
