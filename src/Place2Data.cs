using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.IO; // 파일 읽기
using System.Text.RegularExpressions; // 텍스트 표현 형식
using System.Globalization;

/// <summary>
/// Loads one place table from a comma-separated resource. Columns are 0 key, 1 level, 2 value, 3
/// price, 4 and 5 Korean name and explanation, 6 and 7 the other language's name and explanation.
/// </summary>
public class Place2Data : MonoBehaviour
{
    #region <<<< 읽을 언어 >>>>
    public int titleLang;   // 읽을 텍스트의 이름 언어
    public int explanationLang; // 읽을 텍스트의 설명 언어
    #endregion

    
    
    // 딕셔너리 (Key, Value) -> Key로 Value
    public Dictionary<string, PlaceInfo> table = new Dictionary<string, PlaceInfo>();

    public void LoadTableFormAssetsFolder()
    {
        // 모바일 언어 가져오기
        string str = Application.systemLanguage.ToString();

        // Any device language other than Korean reads the second text pair.
        if (str == "Korean")    // 소유하고 있는 언어가 한국어일때
        {
            titleLang = 4;
            explanationLang = 5;
        }
        else    // 그 외 기타 언어
        {
            titleLang = 6;
            explanationLang = 7;
        }


        // This registers before loading, so the manager holds this object even when the file is
        // missing and the table stays empty.
        GameManager.Instance.place2Data = this;
        string fileName = "Data/Place2Data";

        // 파일 데이터 읽어들일 클래스
        TextAsset _textAsset = Resources.Load(fileName) as TextAsset; // Resources 폴더에서 파일 읽기

        // 데이터 파일을 못 찾음
        if (_textAsset == null)
        {
            Debug.Log("파일 읽기 실패 !!! " + fileName);
            return;
        }


        // Only CRLF line endings split rows. With LF-only endings the whole file becomes one row.
        string[] row = Regex.Split(_textAsset.text, "\r\n"); // 읽은 파일 텍스트 분리
        foreach (string str2 in row)
        {
            // The first empty row ends reading. Rows after it are never loaded, so a blank line
            // mid-file drops the rest.
            if (str2 == string.Empty || str2.Length == 0)// 파일 내용이 없을 경우 추출 하지 않음
                break;
            if (str2[0] == '#') // 주석 처리 
                continue;

            // Text cells cannot contain commas, or every later column shifts.
            string[] tx = str2.Split(',');  // ',' 으로 구분하여 배열에 저장

            // 파일에 적어놓은 Name 값을 Key로 사용하여 다른 Value에 접근 가능
            string key = tx[0];
            // 딕셔너리에 데이터 추가
            table.Add(key, new PlaceInfo
            {
                name = tx[titleLang],   // 해당 언어 텍스트의 이름
                explanation = tx[explanationLang],  // 해당 언어 텍스트의 설명
                level = int.Parse(tx[1]),
                price =long.Parse( tx[3]),
                value = float.Parse(tx[2], CultureInfo.InvariantCulture)
            }) ;
            
        }

        Debug.Log("식민지 2 정보 읽기 완료 !!! " + fileName);
    }
}
