/*
 * String helpers in three groups: thin extension wrappers over the framework's null/empty checks
 * and joining, splitters that turn a delimited string into a de-duplicated list, and ordinal
 * substring extraction around marker patterns. IsWildcardMatch compares a pattern holding '*' and
 * '?' against text by walking both strings with indexes. CombineForCli quotes and escapes
 * arguments into one command-line string that splits back into the same arguments. None of the
 * members share state.
 */
using System.Collections.Generic;
using System.Linq;
namespace QUALARO.Globals.Utility;public static class Strings
{
    public static bool IsNullOrEmpty(this string text)=>string.IsNullOrEmpty(text);
    public static bool IsNullOrWhiteSpace(this string text)=>string.IsNullOrWhiteSpace(text);
    public static string Join<T>(this IEnumerable<T> values, string separator)=>string.Join(separator,values);
    /// <summary>
    /// Returns null for null or empty input. Parts that do not parse as int are skipped, and
    /// repeats keep only their first position, so "3,1,x,3" with ',' gives [3, 1].
    /// </summary>
    public static List<int> SplitMultiValueStringToIntList(string splittingString,char splitChar)
    {
        if(string.IsNullOrEmpty(splittingString))return null;
        var list=new List<int>();
        foreach(var subString in splittingString.Split(splitChar))
            if(int.TryParse(subString,out int val)&&!list.Contains(val))list.Add(val);
        return list;
    }
    public static List<string> SplitMultiValueStringToStringList(string splittingString,char splitChar,bool trim)
    {
        if(string.IsNullOrEmpty(splittingString))return null;
        var list=new List<string>();
        foreach(var subString in splittingString.Split(splitChar))
        {
            var value=trim?subString.Trim():subString;
            // Empty parts are dropped after optional trimming, and duplicates are found by an
            // ordinal linear scan of the list, so "a, b,,a" with trim gives ["a", "b"].
            if(!string.IsNullOrEmpty(value)&&!list.Contains(value))list.Add(value);
        }
        return list;
    }
    /// <summary>
    /// Both After and Before use the first ordinal occurrence and return null when the pattern is
    /// absent, never the whole text.
    /// </summary>
    public static string After(this string text,string pattern)
    {
        var index=text.IndexOf(pattern,System.StringComparison.Ordinal);
        if(index==-1)return null;
        return text.Substring(index+pattern.Length);
    }
    public static string Before(this string text,string pattern)
    {
        var index=text.IndexOf(pattern,System.StringComparison.Ordinal);
        if(index==-1)return null;
        return text.Substring(0,index);
    }
    public static string Between(this string text,string pattern1,string pattern2)
    {
        var index1=text.IndexOf(pattern1,System.StringComparison.Ordinal);
        if(index1==-1)return null;

        // The second pattern is searched only after the end of the first, so "x=[v]" with "[" and
        // "]" gives "v" even if "]" also appears earlier.
        var index2=text.IndexOf(pattern2,index1+pattern1.Length,System.StringComparison.Ordinal);
        if(index2==-1)return null;

        return text.Substring(index1+pattern1.Length,index2-(index1+pattern1.Length));
    }
    /// <summary>
    /// A run of '*' matches any text, and a '?' matches any single character except '.'. The method
    /// returns false for an empty pattern.
    /// </summary>
    public static bool IsWildcardMatch(this string pattern,string text,bool caseSensitive=true)
    {
        if(pattern.Length==0)return false;
        int patternIndex=0;
        int textIndex=0;
        int patternLength=pattern.Length;
        int textLength=text.Length;
        int starIndex=-1;
        
        // Each pass takes one segment: an optional run of stars, then literal characters up to the
        // next '*' or the end of the pattern.
        while(true)
        {
            bool isStar=false;
            if(pattern[patternIndex]=='*')
            {
                isStar=true;
                do
                {
                    patternIndex++;
                }
                while(patternIndex<patternLength && pattern[patternIndex]=='*');
            }
        
            int subPatternIndex;
            // Tries the segment at textIndex. If the segment follows a star and fails, textIndex
            // moves one place and the segment is tried again. Trace "a*c" on "abc": 'a' matches,
            // the star is skipped, 'c' fails at 'b', then matches at index 2 and reaches both
            // ends.
            while(true)
            {
                int textIndex2=0;
                bool mismatch=false;
                for(subPatternIndex=0;patternIndex+subPatternIndex<patternLength &&
                                    pattern[patternIndex+subPatternIndex]!='*';subPatternIndex++)
                {
                    textIndex2=textIndex+subPatternIndex;
                    if(textIndex2==textLength)return false;
                    if(caseSensitive)
                    {
                        if(text[textIndex2]!=pattern[patternIndex+subPatternIndex])
                        {
                            if(textIndex2==textLength)return false;
                            if(pattern[patternIndex+subPatternIndex]=='?' && text[textIndex2]!='.')continue;
                            mismatch=true;
                            break;
                        }
                    }
                    else if(char.ToLower(text[textIndex2])!=char.ToLower(pattern[patternIndex+subPatternIndex]))
                    {
                        // Replicate the above block if statement for make this a scope
                        if(textIndex2==textLength)return false;
                        if(pattern[patternIndex+subPatternIndex]=='?' && text[textIndex2]!='.')continue;

                        mismatch=true;
                        break;
                    }
                }

                if(mismatch)
                {
                    if(!isStar)return false;
                    textIndex++;
                    if(textIndex2!=textLength)continue;
                    return false;
                }
                
                if(starIndex==-1)starIndex=textIndex;
                if(patternIndex+subPatternIndex<patternLength && pattern[patternIndex+subPatternIndex]=='*')
                {
                    break;
                }
                // The pattern ended here, so the match succeeds only if the text ended too.
                // Otherwise a star-led segment slides on to find a later fit.
                if(textIndex+subPatternIndex==textLength)return true;
                if(subPatternIndex!=0 && pattern[patternIndex+subPatternIndex-1]=='*')return true;
                if(!isStar)return false;
                
                textIndex++;
            }

            // Consumes the matched segment from both strings before the next star run.
            textIndex+=subPatternIndex;
            patternIndex+=subPatternIndex;

            if(starIndex==-1)starIndex=textIndex;
        }
    }
    /// <summary>
    /// Null entries are skipped. Plain arguments are appended as they are, while empty arguments
    /// and those containing whitespace or quotes are wrapped in quotes.
    /// </summary>
    public static string CombineForCli(IEnumerable<string> arguments)
    {
        if(arguments==null)throw new System.ArgumentNullException(nameof(arguments));
        var builder=new System.Text.StringBuilder();
        foreach(var argument in arguments)
        {
            if(argument==null)continue;
            if(builder.Length>0)builder.Append(' ');
            if(argument.Length>0&&!argument.Any(c=>char.IsWhiteSpace(c)||c=='\"'))
            {
                builder.Append(argument);
                continue;
            }
            builder.Append('\"');
            for(int i=0;i<argument.Length;i++)
            {
                // A run of backslashes is doubled only when it comes before a quote or the closing
                // quote. Other runs are copied as they are, so `a b\` becomes "a b\\".
                if(argument[i]=='\\')
                {
                    int count=1;
                    while(++i<argument.Length&&argument[i]=='\\')count++;
                    if(i>=argument.Length||argument[i]=='\"')count*=2;
                    builder.Append('\\',count);
                    if(i>=argument.Length)break;
                }
                // Embedded quotes get a backslash, so `say "hi"` becomes "say \"hi\"".
                if(argument[i]=='\"')builder.Append('\\');
                builder.Append(argument[i]);
            }
            builder.Append('\"');
        }
        return builder.ToString();
    }
    public static string CombineForCli(params string[] arguments)=>CombineForCli(arguments.AsEnumerable());
}
