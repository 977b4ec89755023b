using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LORVETRO;
using LORVETRO.Constant;
using GenericBL;
using LORVETRO.TradingBL;


public class PositionConversion_Old : LORVETRO.BasePage
{
    protected HtmlInputHidden hidPosQty;
    protected HtmlGenericControl ocDiv;
    protected HtmlGenericControl divConv;
    protected FTWebControl.FTWebLabel FTWebLabel4;
    protected FTWebControl.FTWebLabel lblScripDesc;
    protected TextBox txtQty;
    protected FTWebControl.FTWebButton imgSubmit;
    protected FTWebControl.FTWebButton ImageCLear;
    protected CustomValidator cvPosCon;
    protected ValidationSummary vsPosConv;
    protected FTWebControl.FTWebLabel lblStatus;
    protected HtmlForm frmPosConv;

    public string strProdType = string.Empty;
    public string strScripDet = string.Empty;
    public string strBuyOrSell = string.Empty;
    public string strOrigPos = string.Empty;
    public string strUserId = string.Empty;
    public string strOcToken = string.Empty;
    public string strSeries = string.Empty;
    public string strExpiryDate = string.Empty;
    public string strStrikePrice = string.Empty;
    public string strOptionType = string.Empty;
    public string strInstrument = string.Empty;

    public int iMktLot;
    public int iLoginMode;
    public int _iMktSegID;

    /// <summary>
    /// Runs on every request, including postbacks, so the fields that validation and submit read
    /// are rebuilt from the query string each time.
    /// </summary>
    protected void Page_Load(Object sender, EventArgs e)
    {

        PopulateParameters();
    }

    private void PopulateParameters()
    {
        string strLot = string.Empty;
        string strScripDesc  = String.Empty;
        string[] strSplitStr = null;

        User objLoggedinUser = SessionManager.GetLoggedinUser;
        if (objLoggedinUser != null)
        {
            strUserId = objLoggedinUser.UserId;
            strOcToken = objLoggedinUser.OCToken;
            iLoginMode = objLoggedinUser.LoginMode;
        }

        if (Request.QueryString.Count > 0)
        {
            if (Request.QueryString["posQty"] != null)
            {
                strLot = Request.QueryString["posQty"];
                strOrigPos = strLot;
                // Filled only on the first load, so a quantity the user edited survives a
                // postback.
                if (!IsPostBack)
                    txtQty.Text = strLot;
            }

            if (Request.QueryString["scripDet"] != null)
            {
                strScripDet = Request.QueryString["scripDet"];
                strSplitStr = strScripDet.Split("|".ToCharArray());
                strScripDesc = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_SCRIP_NAME).ToString());
                // The segment id is cast to ProductType below to choose the conversion wording.
                _iMktSegID = Convert.ToInt32(CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_MARKET_SEGMENT_ID).ToString()));

            	strSeries = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_SERIES).ToString());
                strExpiryDate = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_EXPIRYDATE).ToString());
                strStrikePrice = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_STRIKEPRICE).ToString());
                strOptionType = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_OPTIONTYPE).ToString());
                strInstrument = CommonMethods.FindValue(strSplitStr, ((int)Fields.FLD_SCRIP_FS_INSTRUMENTTYPE).ToString());
                // Label.Text is rendered unencoded, so the description taken from the query string
                // is HTML-encoded here.
                lblScripDesc.Text = HttpUtility.HtmlEncode(strScripDesc);
            }

            if (Request.QueryString["prodType"] != null)
                strProdType = Request.QueryString["prodType"];

            if (Request.QueryString["buySell"] != null)
                strBuyOrSell = Request.QueryString["buySell"];
            

            if (Request.QueryString["MktLot"] != null)
                iMktLot = Convert.ToInt32(Request.QueryString["MktLot"]);
        }

        // An empty prodType leaves divConv unchanged. So does a buySell other than "1" or "2",
        // except under "Position Conversion".
        if (strProdType.Length > 0)
        {

            // "M" and "AM" get the same wording, as do "D" and "AD". prodType is trimmed for these
            // checks but buySell is not.
            if (strProdType.Trim() == "M" || strProdType.Trim() == "AM")
            {
                if (strBuyOrSell == "1")
                {
                    switch ((ProductType)_iMktSegID)
                    {
                        case ProductType.PRODUCT_CM:
                        case ProductType.PRODUCT_BSE_SLBM_ID:
                        case ProductType.PRODUCT_NSE_BROKERSLB_ID:
                            divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                            break;
                        default:

                            if (objLoggedinUser != null && (objLoggedinUser.ManagerVersion == "9.1.0.5+" || objLoggedinUser.ManagerVersion == "9.1.0.5++"))
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                            }
                            else
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;

                            }

                            break;
                    }
                }
                else if (strBuyOrSell == "2")
                {
                    switch ((ProductType)_iMktSegID)
                    {
                        case ProductType.PRODUCT_CM:
                        case ProductType.PRODUCT_BSE_SLBM_ID:
                        case ProductType.PRODUCT_NSE_BROKERSLB_ID:

                            divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                            break;
                        default:
                            if (objLoggedinUser != null && (objLoggedinUser.ManagerVersion == "9.1.0.5+" || objLoggedinUser.ManagerVersion == "9.1.0.5++"))
                            {
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                            }
                            else
                            {
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                            }
                            break;
                    }
                }

            }
            else if (strProdType.Trim() == "D" || strProdType.Trim() == "AD")
            {
                if (strBuyOrSell == "1")
                {
                    switch ((ProductType)_iMktSegID)
                    {
                        case ProductType.PRODUCT_CM:
                        case ProductType.PRODUCT_BSE_SLBM_ID:
                        case ProductType.PRODUCT_NSE_BROKERSLB_ID:



                            divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;

                            break;
                        default:
                            if (objLoggedinUser != null && (objLoggedinUser.ManagerVersion == "9.1.0.5+" || objLoggedinUser.ManagerVersion == "9.1.0.5++"))
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                            }
                            else
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                            }
                            break;
                    }
                }
                else if (strBuyOrSell == "2")
                {
                    switch ((ProductType)_iMktSegID)
                    {
                        case ProductType.PRODUCT_CM:
                        case ProductType.PRODUCT_BSE_SLBM_ID:
                        case ProductType.PRODUCT_NSE_BROKERSLB_ID:

                            divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;

                            break;
                        default:
                            if (objLoggedinUser != null && (objLoggedinUser.ManagerVersion == "9.1.0.5+" || objLoggedinUser.ManagerVersion == "9.1.0.5++"))
                            {
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                            }
                            else
                            {

                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                            }
                            break;
                    }
                }
            }
            else if (strProdType.Trim() == "PT")
            {
                if (strBuyOrSell == "1")
                {
                    divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_PTST_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                }
                else if (strBuyOrSell == "2")
                {
                    divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_PTST_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                }
            }
            else
            {
                divConv.InnerText = "Position Conversion";
            }
        }
    }

    protected void cvScripProfile_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // The quantity is read from hidPosQty, not from txtQty.
        string strEnteredQty = hidPosQty.Value.Trim();
        string _strErrorMsg = string.Empty;
        int iEnteredQty;
        bool bNumeric = int.TryParse(strEnteredQty, out iEnteredQty);

        // Messages are appended without separators, so several failures show as one run-on string.
        if (strEnteredQty == string.Empty)
            _strErrorMsg += "Quantity cannot be blank";
        else if (!bNumeric)
            _strErrorMsg += "Quantity must be a number";

        // A market lot of 0 skips this check. With a lot of 50, 125 fails (125 % 50 = 25) and 150
        // passes.
        if (iMktLot != 0 && bNumeric && iEnteredQty % iMktLot != 0)
            _strErrorMsg += "Entered Quantity not in multiple of market lot";

        // posQty must be present and numeric here, because strOrigPos is parsed with
        // Convert.ToInt32 whenever the entered value is numeric.
        if (bNumeric && iEnteredQty > Convert.ToInt32(strOrigPos))
        {
            // The wording depends on the side: the PT buy case quotes the original quantity, for
            // example "Quantity cannot be greater than 200".
            if (strBuyOrSell.Trim() == "1")
            {
                if (strProdType.Trim() == "PT")
                {
                    _strErrorMsg = _strErrorMsg + "Quantity cannot be greater than " + strOrigPos;
                }
                else
                {
                    _strErrorMsg += "Quantity cannot be greater than Buy Position";
                }
            }
            else if (strBuyOrSell.Trim() == "2")
            {
                _strErrorMsg += "Quantity cannot be greater than Sell Position";
            }
            else
            {
                _strErrorMsg += "Quantity cannot be greater than Net Position";
            }
        }

        // The text "0" passes the earlier checks, since it is numeric and 0 % lot is 0, so it is
        // rejected separately.
        if (strEnteredQty == "0")
        {
            _strErrorMsg += "Quantity cannot be 0";
        }

        if (_strErrorMsg.Length != 0)
        {
            args.IsValid = false;
            cvPosCon.ErrorMessage = _strErrorMsg;
        }
        else
        {
            cvPosCon.IsValid = true;
            cvPosCon.ErrorMessage = _strErrorMsg;
        }
    }

    protected void imgSubmit_Click(object sender, EventArgs e)
    {
        // Stops the request when cvPosCon or any other validator failed during postback
        // validation.
        if (!Page.IsValid)
            return;

        User objLoggedInUser = SessionManager.GetLoggedinUser;
        // Without a session user the result is forced to 1, which means failure. A result of 0
        // therefore guarantees objLoggedInUser is non-null below.
        int retVal = objLoggedInUser == null ? 1 : GatewayManager.SendPosConvRequest_Old(strScripDet, objLoggedInUser.UserCode, hidPosQty.Value.Trim(), strProdType, strBuyOrSell, objLoggedInUser.UserId, objLoggedInUser.UserInfo.OCTransactionDBConString, objLoggedInUser.UserInfo.OCMsmqpath, objLoggedInUser.OCToken);

        if (retVal == 0)
        {
            // Only online-login users get the "check Order Messages" text and the ClosePage call.
            // Other modes stay on the page with the status label.
            if (objLoggedInUser.LoginMode == (int)LoginMode.LOGIN_MODE_ONLINE)
            {
                lblStatus.Text = "Conversion request placed successfully. Check Order Messages for status";
                ShowMessage();
            }
            else
            {
                lblStatus.Text = "Conversion request placed successfully.";
            }
        }
        else
        {
            lblStatus.Text = "Error occurred while placing conversion request.";
        }
    }

    private void ShowMessage()
    {
        // Registered under this page type with an empty key, so at most one such block is emitted
        // per request.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "",
            "<script>ClosePage();</script>");
    }
}
