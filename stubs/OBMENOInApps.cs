// Stand-in for the store's product list: ten product ids; index 9 unlocks every jet ski.

public class OBMENOInApps
{
    public static readonly OBMENOInApps Instance = new OBMENOInApps();

    public string[] allSkus =
    {
        "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5",
        "coins_pack_6", "coins_pack_7", "coins_pack_8", "remove_ads", "unlock_all_jetskis"
    };
}
