namespace ReCalcPackagePrice.Models
{
    /// <summary>
    /// 丸めの桁位置を表す列挙型
    /// </summary>
    public enum RoundingPosition
    {
        #region 未設定
        /// <summary>
        /// 未設定を表す
        /// </summary>
        None = 0,
        #endregion

        #region 1の位からの有効桁数
        /// <summary>
        /// 1の位からの有効桁数（1桁）
        /// </summary>
        SignificantDigitOne = 1,

        /// <summary>
        /// 1の位からの有効桁数（2桁）
        /// </summary>
        SignificantDigitTwo = 2,

        /// <summary>
        /// 1の位からの有効桁数（3桁）
        /// </summary>
        SignificantDigitThree = 3,

        /// <summary>
        /// 1の位からの有効桁数（4桁）
        /// </summary>
        SignificantDigitFour = 4,

        /// <summary>
        /// 1の位からの有効桁数（5桁）
        /// </summary>
        SignificantDigitFive = 5,

        /// <summary>
        /// 1の位からの有効桁数（最大対応桁数）
        /// </summary>
        SignificantDigitLast = 99,
        #endregion

        #region 指定した数値以下を対象
        /// <summary>
        /// 1以下で四捨五入を行う
        /// </summary>
        LessThenOne = 100,

        /// <summary>
        /// 10以下で四捨五入を行う
        /// </summary>
        LessThenTen = 101,

        /// <summary>
        /// 100以下で四捨五入を行う
        /// </summary>
        LessThenHundred = 102,

        /// <summary>
        /// 1,000以下で四捨五入を行う
        /// </summary>
        LessThenThousand = 103,

        /// <summary>
        /// 10,000以下で四捨五入を行う
        /// </summary>
        LessThenTenThousand = 104,

        /// <summary>
        /// 100,000以下で四捨五入を行う
        /// </summary>
        LessThenHundredThousand = 105,
        #endregion

        #region 小数点以下からの有効桁数
        /// <summary>
        /// 小数点以下からの有効桁数（最大対応桁数）
        /// </summary>
        LessThenLast = 200,
        #endregion

        #region 小数点1位からの有効桁数
        /// <summary>
        /// 小数点以下からの有効桁数（1桁）
        /// </summary>
        AfterTheDecimalPointOne = 201,

        /// <summary>
        /// 小数点以下からの有効桁数（2桁）
        /// </summary>
        AfterTheDecimalPointTwo = 202,

        /// <summary>
        /// 小数点以下からの有効桁数（3桁）
        /// </summary>
        AfterTheDecimalPointThree = 203,

        /// <summary>
        /// 小数点以下からの有効桁数（4桁）
        /// </summary>
        AfterTheDecimalPointFour = 204,

        /// <summary>
        /// 小数点以下からの有効桁数（5桁）
        /// </summary>
        AfterTheDecimalPointFive = 205,

        /// <summary>
        /// 小数点以下からの有効桁数（6桁）
        /// </summary>
        AfterTheDecimalPointSix = 206,

        /// <summary>
        /// 小数点以下からの有効桁数（7桁）
        /// </summary>
        AfterTheDecimalPointSeven = 207,

        /// <summary>
        /// 小数点以下からの有効桁数（8桁）
        /// </summary>
        AfterTheDecimalPointEight = 208,

        /// <summary>
        /// 小数点以下からの有効桁数（9桁）
        /// </summary>
        AfterTheDecimalPointNine = 209,
        #endregion

        #region 小数点最大32位からの有効桁数
        /// <summary>
        /// 小数点以下からの有効桁数（10桁）
        /// </summary>
        AfterTheDecimalPointTen = 210,
        /// <summary>
        /// Decimal-place members follow value = 200 + digits after the decimal point, so 228 keeps
        /// 28 places. The other groups use 1 to 5 for digits from the ones place, and 100 + n for
        /// rounding at 10 to the power n, so 100 is 1 and 105 is 100,000.
        /// </summary>
        AfterTheDecimalPointTwentyEight = 228,
        AfterTheDecimalPointTwentyNine = 229,
        AfterTheDecimalPointThirty = 230,
        /// <summary>
        /// 231 is the highest numbered decimal member (31 places). Values 232 to 299 are
        /// unassigned. AfterTheDecimalPointLast (300) marks the largest supported count, not 100
        /// places, just as 99 and 200 do for their groups.
        /// </summary>
        AfterTheDecimalPointTirtyOne = 231,

        /// <summary>
        /// 小数点以下からの有効桁数（最大対応桁数）
        /// </summary>
        AfterTheDecimalPointLast = 300,
        #endregion
    }

    /// <summary>
    /// 丸めの方法を表す列挙型
    /// </summary>
    public enum RoundingType
    {
        /// <summary>
        /// 四捨五入
        /// </summary>
        Round,

        /// <summary>
        /// 切り捨て
        /// </summary>
        RoundDown,

        /// <summary>
        /// 切り上げ
        /// </summary>
        RoundUp,
    }
}
