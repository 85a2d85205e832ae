/// <summary>
/// Layouts of the gift window: one item offer, the super offer in play, the gift pack, and the
/// three role offers.
/// </summary>
public enum ENUM_W_G {
    W_One,
    W_One_Gaming,
    W_Two,
    W_R_1,
    W_R_2,
    W_R_3,
}
