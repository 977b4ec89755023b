using System;
using System.Messaging;
using LORVETRO.Constant;

namespace LORVETRO.TradingBL
{
    public class GatewayManager
    {
        public static int SendPosConvRequest_Old(string strScripDet, string strUserCode, string strQty, string strProdType, string strBuyOrSell, string strUserId, string strOCTransactionDBConString, string strOCMsmqpath, string strOcToken)
        {
            // Pipe-separated key=value pairs keyed by Fields numbers are appended to the scrip
            // details, e.g. "1=M&M|2=1|8=C1|9=50|10=M|11=1|12=U1|13=T1".
            string strRequest = strScripDet
                + "|" + (int)Fields.FLD_USER_CODE + "=" + strUserCode
                + "|" + (int)Fields.FLD_QUANTITY + "=" + strQty
                + "|" + (int)Fields.FLD_PRODUCT_TYPE + "=" + strProdType
                + "|" + (int)Fields.FLD_BUY_SELL + "=" + strBuyOrSell
                + "|" + (int)Fields.FLD_USER_ID + "=" + strUserId
                + "|" + (int)Fields.FLD_OC_TOKEN + "=" + strOcToken;
            try
            {
                using (MessageQueue objQueue = new MessageQueue(strOCMsmqpath))
                {
                    // Sent through the queue's default XML formatter, so readers need an
                    // XmlMessageFormatter for string, as the test uses.
                    objQueue.Send(strRequest, "PositionConversion");
                }
                return 0;
            }
            catch (Exception)
            {
                // Any failure, whether a bad path, an unreachable host or a send error, collapses
                // to 1. Success is 0.
                return 1;
            }
        }
    }
}
