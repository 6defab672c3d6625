using UnityEngine;

// The fat-guy opponent rider: the same rider as Opponentendless.
public class controls : Opponentendless {
}
