using UnityEngine;

// Spawns the traffic cars ahead of the player, as playerHealthPick spawns pickups.
public class TrafficManager : playerHealthPick {
}
