using UnityEngine;

/// <summary>
/// Named rows of the text table (TextData.Texts), read as Texts[(int)eText.X]. Each value is the
/// row's position in Data/textData, so the order and numbers must match that file.
/// </summary>
public enum eText
{
    CleanWaterExplanation = 422,
    CleanWaterTitle = 423,
    DirtyWater6 = 424,
    DirtyWater7 = 425,
    DirtyWaterExplanation = 426,
    DirtyWaterTitle = 427,
    DWaterPrice1 = 428,
    DWaterPrice4 = 429,
    m_Max = 430,
    m_Min = 431,
    m_MoreMax = 432,
    m_NoOper = 433,
    m_Per = 434,
    m_Reg = 435,
    m_UnVailable1 = 436,
    WalkHumanExplanation2 = 437,
    WalkHumanExplanation3 = 438,
    WalkHumanExplanation4 = 439,
    WalkHumanValue = 440,
    Water_Sell = 441,
    Water_Sell2 = 442,
    Water_Sell3 = 443,
    Water_Sell4 = 444,
    Water_Sell5 = 445,
    WaterPrice1 = 446,
}
