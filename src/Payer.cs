/*
 * Abstract contract for starting a purchase, with or without a pay type, and for a payment retry
 * at startup.
 */
using UnityEngine;

public abstract class Payer {


	public abstract void pay(int waresIndex, int buyCount);

    public abstract void pay(int waresIndex, string payType, int buyCount);

	public abstract void tryPayAtStart();

}
