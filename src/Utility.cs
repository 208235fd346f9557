/*
 * Static, stateless helpers. They take the file name from a backslash path, turn family members'
 * ages into a weighted head count, and split a leading numeric quantity from the rest of a string.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace RecipleModule
{
    /// <summary>
    /// 公用工具类
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// 获取文件源文件名
        /// 如c:\test\test1.xls 返回 test1.xls
        /// </summary>
        /// <param name="fullPath">文件全路径</param>
        /// <returns></returns>
        public static string GetDocument(string fullPath)
        {
            string path = fullPath;
            // Only backslashes count as separators. "c:/a/b.txt" comes back whole, "c:\dir\" gives
            // an empty string, a name with no backslash is returned unchanged, and null throws.
            int index = fullPath.LastIndexOf(@"\");
            if (index != -1)
            {
                path = fullPath.Substring(index + 1);
            }
            return path;
        }

        //获取家庭成员数量，每个成员有自己的算术因子
        public static float GetFamilyNumber(Collection<Family> families)
        {
            // Each member adds a weight chosen by Age, from 0.1 for ages 1 and 2 up to 0.9 at age
            // 14. Ages 3, 10 and 30 give 0.2 + 0.7 + 1 = 1.9, and an empty collection gives 0.
            float familyNumber = 0;//返回的家庭数量
            foreach (Family family in families)
            {
                switch (family.Age)
                {
                    case 1:
                    case 2:
                        {
                            familyNumber += (float)0.1;
                        }
                        break;
                    case 3:
                        {
                            familyNumber += (float)0.2;
                        }
                        break;
                    case 4:
                        {
                            familyNumber += (float)0.3;
                        }
                        break;
                    case 5:
                        {
                            familyNumber += (float)0.4;
                        }
                        break;
                    case 6:
                        {
                            familyNumber += (float)0.45;
                        }
                        break;
                    case 7:
                        {
                            familyNumber += (float)0.5;
                        }
                        break;
                    case 8:
                        {
                            familyNumber += (float)0.55;
                        }
                        break;
                    case 9:
                        {
                            familyNumber += (float)0.62;
                        }
                        break;
                    case 10:
                    case 11:
                    case 12:
                        {
                            familyNumber += (float)0.7;
                        }
                        break;
                    case 13:
                        {
                            familyNumber += (float)0.8;
                        }
                        break;
                    case 14:
                        {
                            familyNumber += (float)0.9;
                        }
                        break;
                    // The default covers ages 15 and over as well as 0 and negatives, each
                    // counting as one whole person.
                    default:
                        {
                            familyNumber += 1;
                        }
                        break;
                }
            }
            return familyNumber;
        }

        /// <summary>
        /// Reads the leading run of digits and dots as a quantity, e.g. "2.5kg beef" gives 2.5 and
        /// "kg beef". Null or empty input, or a run that is no number such as "1.2.3", returns false
        /// with 0 and an empty string.
        /// </summary>
        public static bool ExistNumberInString(string str, out float number, out string strWithoutNumber)
        {
            bool exist = false;//字符串开头是否为数字
            number = 0;
            strWithoutNumber = string.Empty;
            StringBuilder numberBuilder = new StringBuilder();
            if (!String.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    // A character ends the scan only when it is neither a digit nor a dot. "12.5g"
                    // collects "12.5", while "abc" collects nothing.
                    if (str[i] < '0' || str[i] > '9')
                    {
                        if (str[i] != '.')
                        {
                            break;
                        }
                    }
                    numberBuilder.Append(str[i]);
                    exist = true;
                }
            }

            //已经找到对应的数字
            if (exist)
            {
                //首字符为'.'的字符串不是数量
                if (numberBuilder[0] == '.' && numberBuilder.Length == 1)
                {
                    // Only a lone dot is rejected here; ".5" goes on to parsing and gives 0.5.
                    exist = false;
                }
                else
                {
                    string strNumber = numberBuilder.ToString();
                    double value;
                    if (double.TryParse(strNumber, out value))
                    {
                        // The remainder starts right after the collected run. "2.5kg beef" has a
                        // 3-character run, leaving "kg beef", and an all-numeric string leaves an
                        // empty remainder.
                        number = (float)value;
                        //截取剩余原材料信息
                        strWithoutNumber = str.Remove(0, numberBuilder.Length);
                    }
                    else
                    {
                        exist = false;
                    }
                }
            }
            return exist;
        }
    }   // end class Utility
}
