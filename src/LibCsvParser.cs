/*
 * Parses CSV text into a string grid: SplitCsvGrid splits the text on newlines, and SplitCsvLine's
 * regex cuts each line into fields.
 */
using System; 
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;

public class LibCsvParser : MonoBehaviour
{
    public static string[,] CSVLoad(ref TextAsset csvtext) //ref 参照型 to 値型
    {
        return SplitCsvGrid(csvtext.text);
    }
    
    public static string[,] CSVLoad(string csvtext) //ref 参照型 to 値型
    {
        return SplitCsvGrid(csvtext);
    }
    
    public static string[,] SplitCsvGrid(string csvText) 
    { 
        string[] lines = csvText.Split("\n"[0]);
    
        //1列目から列の個数を決める
        int width = 0; 
        // Breaks after the first line, so the width comes from that line alone.
        for(int i = 0; i < lines.Length; i++)
        {
            string[] row = SplitCsvLine(lines[i]);
            width = Mathf.Max(width, row.Length);
            break; 
        }
        // Drops the last line and the last column. Example: "a,b\r\nc,d\r\n" splits into "a,b\r",
        // "c,d\r" and "", and each line ending in \r yields a, b and an empty field, so the 2×2
        // grid holds a, b, c, d.
        string[,] outputGrid = new string[lines.Length - 1, width - 1]; 
        for (int y = 0; y < lines.Length - 1; y++) { 
            string[] row = SplitCsvLine(lines[y]); 
            for (int x = 0; x < row.Length - 1; x++) 
            { 
                outputGrid[y, x] = row[x]; 

                // XLSから吐いたCSVは""で括られる上、中の文字列がエスケープされていないので、エスケープして上げる。
                outputGrid[y,x] = outputGrid[y,x].Replace ("\"\"", "\""); 
            } 
        }
        return outputGrid;
    }
    
    public static string[] SplitCsvLine (string line) 
    {
        // With ExplicitCapture only the named group x captures, so Groups[1] is the field; quoted
        // fields keep doubled quotes until SplitCsvGrid collapses them.
        return (from System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches (line,
                                                                                                             @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
                                                                                                             System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
                select m.Groups [1].Value).ToArray ();
    }
}
