namespace NewPCLink.Statistics {
    /// <summary>
    /// 統計畫面選單: 圖型式樣, 統計表格, 統計匯出
    /// </summary>
    public enum StatisticsTypeEnum : byte {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no menu choice.
        /// </summary>
        Chart = 1,
        Statistics = 2,
        Export = 3
    }

    /// <summary>
    /// Chart Type: 數據趨勢圖, 標準日圖
    /// </summary>
    public enum ChartTypeEnum : byte {
        /// <summary>
        /// Starts at 0, unlike StatisticsTypeEnum, so default is Trend.
        /// </summary>
        Trend = 0,
        StandardDay = 1
    }

    public enum TableEnum {
        BG = 0,
        MP = 1
    }
}
