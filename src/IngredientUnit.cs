/*
 * Enumerates four measuring units: spoon, cup, bowl and piece.
 */
using UnityEngine;


public enum IngredientUnit{
	Spoon,
	Cup,
	Bowl,
	Piece
};
