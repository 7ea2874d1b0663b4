/// <summary>
/// The side a street zone gives the car: Forward, Left or Right.
/// </summary>
public enum ParkDirection {
	Forward,
	Left,
	Right
}
