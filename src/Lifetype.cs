/// <summary>
/// The colour of a life pickup: White (0) blasts with the white texture, Black (1) with the black one.
/// </summary>
public enum Lifetype {
	White,
	Black
}
