/*
 * Android build variants with explicit values starting at one, where None is three.
 */
namespace cyberio {
    public enum AndroidChinaBuild {
        Wancms = 1,
        Onesdk = 2,
        None = 3,
        Huawei = 4,
        zhibo = 5
    }
}
