namespace LORVETRO.Constant
{
    public class Constants
    {
        public const string C_S_PRODUCTTYPE_MARGIN_TEXT = "Margin";
        public const string C_S_PRODUCTTYPE_DELIVERY_TEXT = "Delivery";
        public const string C_S_PRODUCTTYPE_INTRADAY_TEXT = "Intraday";
        public const string C_S_PRODUCTTYPE_CARRYFORWARD_TEXT = "Carry Forward";
        public const string C_S_PRODUCTTYPE_PTST_TEXT = "PTST";
    }

    /// <summary>
    /// Values count up from 1, and these numbers are the keys on the wire (USER_CODE 8 through
    /// OC_TOKEN 13). Inserting or reordering a member shifts every later key.
    /// </summary>
    public enum Fields
    {
        FLD_SCRIP_SCRIP_NAME = 1,
        FLD_SCRIP_FS_MARKET_SEGMENT_ID,
        FLD_SCRIP_FS_SERIES,
        FLD_SCRIP_FS_EXPIRYDATE,
        FLD_SCRIP_FS_STRIKEPRICE,
        FLD_SCRIP_FS_OPTIONTYPE,
        FLD_SCRIP_FS_INSTRUMENTTYPE,
        FLD_USER_CODE,
        FLD_QUANTITY,
        FLD_PRODUCT_TYPE,
        FLD_BUY_SELL,
        FLD_USER_ID,
        FLD_OC_TOKEN
    }

    public enum ProductType
    {
        PRODUCT_CM = 1,
        PRODUCT_BSE_SLBM_ID,
        PRODUCT_NSE_BROKERSLB_ID
    }

    public enum LoginMode
    {
        LOGIN_MODE_ONLINE = 1
    }
}
