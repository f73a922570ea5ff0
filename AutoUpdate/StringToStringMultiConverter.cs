/*
 * Multi-binding converter that turns a current value and a maximum into percent text when the
 * converter parameter is "JinDu". Any other parameter, a value count other than two, or a
 * conversion failure gives an empty string. Conversion is one-way.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Security.Cryptography;

namespace AutoUpdate
{
    /// <summary>
    /// 将数值转换为进度百分比文本
    /// </summary>
    public class StringToStringMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string result = string.Empty;
                if (values == null || parameter == null || string.IsNullOrEmpty(parameter.ToString()))
                    return result;

                switch (parameter.ToString())
                {
                    case "JinDu":
                        //计算进度
                        if (values.Length == 2)
                        {
                            int num = System.Convert.ToInt32(values[0]);
                            int maxNum = System.Convert.ToInt32(values[1]);
                            // Values above the maximum are clamped to it, so the text never
                            // exceeds 100%, e.g. 5 of 4 gives "100%".
                            if (num > maxNum)
                                num = maxNum;
                            // The fraction is rounded to two decimals before scaling, e.g. 1 of 4
                            // gives 0.25 and then "25%".
                            result = (Math.Round(num * 1.0 / maxNum, 2) * 100.0).ToString() + "%";
                        }
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                // Non-numeric bindings make Convert.ToInt32 throw, and the text is then blank.
                return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null, with no conversion from text back to numbers.
            return null;
        }
    }
}
