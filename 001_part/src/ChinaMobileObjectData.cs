/*
 * Plain data holder with two public string fields, productId and outTradNo.
 */
using LitJson;

internal class ChinaMobileObjectData {
    public ChinaMobileObjectData() {
    }
    public string productId;
    public string outTradNo;
}
