/*
 * Chooses which of two texture packing routines to use.
 */
using UnityEngine;
namespace DigitalOpus.MB.Core{
	public enum MB2_PackingAlgorithmEnum
	{
		 UnitysPackTextures,
		 MeshBakerTexturePacker
	}
}
