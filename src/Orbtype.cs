/// <summary>
/// The colour of an orb pattern: White (0) feeds the white orb, Black (1) the black one.
/// </summary>
public enum Orbtype {
	White,
	Black
}
