// Tests through the site as start.sh runs it on 127.0.0.1:8080.
using System;
using System.Collections.Generic;
using System.Messaging;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

public class PositionConversionTests
{
    private const string C_S_SITE = "http://127.0.0.1:8080/";
    private readonly HttpClient objClient = new HttpClient();
    private string strPageUrl;

    /// <summary>
    /// Signs in to seed the session, then opens the page with posQty 100 and MktLot 50. scripDet
    /// becomes the prefix of any queued request.
    /// </summary>
    private string Open(string strProdType, string strBuySell, int iMktSegId, string strManagerVersion, int iLoginMode, string strQueuePath)
    {
        // Waited on so the shared HttpClient holds the session cookie before the page request runs
        // as this user.
        objClient.GetStringAsync(C_S_SITE + "signin.axd?UserId=U1&OCToken=T1&UserCode=C1&LoginMode=" + iLoginMode
            + "&ManagerVersion=" + Uri.EscapeDataString(strManagerVersion) + "&OCMsmqpath=" + Uri.EscapeDataString(strQueuePath)).Wait();
        strPageUrl = C_S_SITE + "positionconversion_old.aspx?posQty=100&MktLot=50&prodType=" + strProdType + "&buySell=" + strBuySell
            + "&scripDet=" + Uri.EscapeDataString("1=M&M|2=" + iMktSegId);
        return objClient.GetStringAsync(strPageUrl).Result;
    }

    /// <summary>
    /// The quantity under test goes in hidPosQty, not txtQty. View state and event validation are
    /// copied from the rendered page so the postback is accepted.
    /// </summary>
    private string Submit(string strPage, string strQty)
    {
        Dictionary<string, string> objForm = new Dictionary<string, string> { { "txtQty", "100" }, { "hidPosQty", strQty }, { "imgSubmit", "Submit" } };
        foreach (string strName in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
            objForm[strName] = Regex.Match(strPage, "id=\"" + strName + "\" value=\"([^\"]*)\"").Groups[1].Value;
        return objClient.PostAsync(strPageUrl, new FormUrlEncodedContent(objForm)).Result.Content.ReadAsStringAsync().Result;
    }

    [Theory]
    [InlineData("M", "1", 1, "9.1.0.5+", "Convert from Buy Margin to Buy Delivery")]
    [InlineData("AM", "1", 4, "9.1.0.5+", "Convert from Buy Intraday to Buy Carry Forward")]
    [InlineData("M", "1", 4, "9.1.0.4", "Convert from Buy Margin to Buy Delivery")]
    [InlineData("M", "2", 2, "9.1.0.5+", "Convert from Sell Margin to Sell Delivery")]
    [InlineData("M", "2", 4, "9.1.0.5++", "Convert from Sell Intraday to Sell Carry Forward")]
    [InlineData("AM", "2", 4, "9.1.0.4", "Convert from Sell Margin to Sell Delivery")]
    [InlineData("D", "1", 3, "9.1.0.5+", "Convert from Buy Delivery to Buy Margin")]
    [InlineData("AD", "1", 4, "9.1.0.5++", "Convert from Buy Carry Forward to Buy Intraday")]
    [InlineData("D", "1", 4, "9.1.0.4", "Convert from Buy Delivery to Buy Margin")]
    [InlineData("AD", "2", 1, "9.1.0.5+", "Convert from Sell Delivery to Sell Margin")]
    [InlineData("D", "2", 4, "9.1.0.5+", "Convert from Sell Carry Forward to Sell Intraday")]
    [InlineData("D", "2", 4, "9.1.0.4", "Convert from Sell Delivery to Sell Margin")]
    [InlineData("PT", "1", 4, "9.1.0.4", "Convert from Buy PTST to Buy Delivery")]
    [InlineData("PT", "2", 4, "9.1.0.4", "Convert from Sell PTST to Sell Delivery")]
    [InlineData("C", "1", 4, "9.1.0.4", "Position Conversion")]
    public void OpenShowsScripQuantityAndConversion(string strProdType, string strBuySell, int iMktSegId, string strManagerVersion, string strConversion)
    {
        // Queue path "." is never used, because these cases only open the page.
        string strPage = Open(strProdType, strBuySell, iMktSegId, strManagerVersion, 1, ".");
        Assert.Contains("<span id=\"lblScripDesc\">M&amp;M</span>", strPage);
        Assert.Contains("value=\"100\" name=\"txtQty\"", strPage);
        Assert.Contains("<div id=\"divConv\">" + strConversion + "</div>", strPage);
    }

    /// <summary>
    /// Each case breaks one rule against posQty 100 and MktLot 50. 75 is not a multiple of 50, and
    /// 150 exceeds the position named by buySell, where 3 means net.
    /// </summary>
    [Theory]
    [InlineData("M", "1", "", "Quantity cannot be blank")]
    [InlineData("M", "1", "75", "Entered Quantity not in multiple of market lot")]
    [InlineData("PT", "1", "150", "Quantity cannot be greater than 100")]
    [InlineData("M", "1", "150", "Quantity cannot be greater than Buy Position")]
    [InlineData("M", "2", "150", "Quantity cannot be greater than Sell Position")]
    [InlineData("M", "3", "150", "Quantity cannot be greater than Net Position")]
    [InlineData("M", "1", "0", "Quantity cannot be 0")]
    [InlineData("M", "1", "abc", "Quantity must be a number")]
    public void SubmitShowsEachRuleOfTheQuantity(string strProdType, string strBuySell, string strQty, string strMessage)
    {
        string strPage = Submit(Open(strProdType, strBuySell, 1, "9.1.0.4", 1, @".\private$\posconv"), strQty);
        Assert.Contains("<ul><li>" + strMessage + "</li></ul>", strPage);
        // A failed check leaves the status label empty.
        Assert.Contains("<span id=\"lblStatus\"></span>", strPage);
    }

    [Fact]
    public void SubmitSendsTheRequestToTheQueue()
    {
        // A fresh queue name per run keeps Receive from picking up a message from an earlier run.
        string strQueuePath = @".\private$\posconv" + Guid.NewGuid().ToString("N");
        string strPage = Submit(Open("M", "1", 1, "9.1.0.4", 1, strQueuePath), "50");
        Assert.Contains("<span id=\"lblStatus\">Conversion request placed successfully. Check Order Messages for status</span>", strPage);
        Assert.Contains("<script>ClosePage();</script>", strPage);
        MessageQueue objQueue = new MessageQueue(strQueuePath) { Formatter = new XmlMessageFormatter(new[] { typeof(string) }) };
        // Quantity 9 is 50 from hidPosQty, even though txtQty posted 100.
        Assert.Equal("1=M&M|2=1|8=C1|9=50|10=M|11=1|12=U1|13=T1", objQueue.Receive(TimeSpan.FromSeconds(5)).Body);

        // Login mode 2 is not LOGIN_MODE_ONLINE, so success shows shorter text and no ClosePage
        // script.
        strPage = Submit(Open("M", "1", 1, "9.1.0.4", 2, strQueuePath), "50");
        Assert.Contains("<span id=\"lblStatus\">Conversion request placed successfully.</span>", strPage);
        Assert.DoesNotContain("<script>ClosePage();</script>", strPage);

        // Mono's RabbitMQ provider keeps a closed connection once a sender switches hosts, so the unreachable queue goes last.
        strPage = Submit(Open("M", "1", 1, "9.1.0.4", 1, @"localhost:5999\private$\posconv"), "50");
        Assert.Contains("<span id=\"lblStatus\">Error occurred while placing conversion request.</span>", strPage);
    }

    [Fact]
    public void SubmitWithoutSignInShowsTheConversionAndAnError()
    {
        // Each test gets a new HttpClient with no session cookie, so the page renders but
        // submitting fails.
        strPageUrl = C_S_SITE + "positionconversion_old.aspx?posQty=100&prodType=M&buySell=1&scripDet=" + Uri.EscapeDataString("1=M&M|2=4");
        string strPage = objClient.GetStringAsync(strPageUrl).Result;
        Assert.Contains("<div id=\"divConv\">Convert from Buy Margin to Buy Delivery</div>", strPage);
        Assert.Contains("<span id=\"lblStatus\">Error occurred while placing conversion request.</span>", Submit(strPage, "50"));
    }

    [Fact]
    public void ClearEmptiesTheQuantityWithoutPosting()
    {
        string strPage = Open("M", "1", 1, "9.1.0.4", 1, ".");
        // Clear empties the field in the browser and returns false, so it never posts back.
        Assert.Contains("type=\"button\" name=\"ImageCLear\" value=\"Clear\" onclick=\"document.getElementById(&#39;txtQty&#39;).value = &#39;&#39;; return false;", strPage);
    }
}
