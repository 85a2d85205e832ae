/// <summary>
/// The screen edge a wall snaps to.
/// </summary>
public enum WallSide {
    left,
    right,
}
