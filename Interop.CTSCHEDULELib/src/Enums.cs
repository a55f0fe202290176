namespace CTSCHEDULELib
{
    // The control's property value types. They carry the control's values through unchanged;
    // only the members that callers name are declared.

    public enum enumAlign { }

    public enum enumBorder { }

    public enum enumDayStart { }

    public enum enumFillType { }

    public enum enumHorzScroll { }

    public enum enumImagePosn { }

    /// <summary>The width of a line the control draws.</summary>
    public enum enumLineType
    {
        /// <summary>A line of normal width.</summary>
        ctNormal = 0
    }

    public enum enumMonthlyType { }

    public enum enumPosition { }

    public enum enumPreColumn { }

    public enum enumTimeType { }

    public enum enumTipsPosn { }

    public enum enumTipsType { }

    public enum enumYearlyType { }
}
