using UnityEngine;
using System;

namespace DCM
{
	/// <summary>
	/// Unity stores enum fields as integers, so reordering entries changes saved selections.
	/// </summary>
	[System.Serializable]
	public enum CommonShaderProperties{
		//Common properties
		_MainTex, 		//Main texture
		_BumpMap, 		//Normal map
		_Cube, 			//Cube texture
		
		_DecalTex, 		//Alpha (A) decal texture
		_Detail, 		//Detail texture
		_ParallaxMap, 	//Height (Parallax) map
		Other			//Other texture - you need to give the property name too
	}
}
