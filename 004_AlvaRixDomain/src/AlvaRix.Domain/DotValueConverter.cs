/*
 * Converts between dot counts, two-decimal percent strings and scaled integer JSON values, using a
 * caller-supplied function that returns the horizontal and vertical dot totals for a resolution
 * index. The dot-to-JSON path goes from dot to percent to integer, then nudges the integer until
 * converting it back and flooring gives the original dot. The reverse paths divide back out with
 * integer truncation.
 */
using AlvaRix.Utilities;
using System;

namespace AlvaRix.Domain
{
    internal class DotValueConverter
    {
        private Func<int, ResolutionPixel> GetResolutionFunc { get; set; }
        public int ScaleByPercentToJson { get; private set; } = 100;

        public DotValueConverter(int scaleByPercentToJson, Func<int, ResolutionPixel> getResolutionFunc)
        {
            ScaleByPercentToJson = scaleByPercentToJson;
            GetResolutionFunc = getResolutionFunc;
        }


        /// <summary>
        /// Multiplies the dot count by the scale and divides by the chosen axis total, so 100 dots
        /// on a 1920 horizontal total at scale 100 gives 10000 / 1920 = 5.2083, returned as "5.21".
        /// </summary>
        public string DotValueToPercentValue(int dotValue, int resolutionIndex, bool isVertical = false)
        {
            var resolution = GetResolutionFunc.Invoke(resolutionIndex);
            int horizontal = resolution.Horizontal;
            int vertical = resolution.Vertical;

            int totalDot = isVertical ? vertical : horizontal;

            double percent = (double)(dotValue * ScaleByPercentToJson) / (double)totalDot;
            return percent.ToString("F2");
        }

        public int DotValueToJsonValue(int dotValue, int resolutionIndex, bool isVertical = false)
        {
            var percent = DotValueToPercentValue(dotValue, resolutionIndex, isVertical);

            int calculateJsonValue = PercentValueToJsonValue(percent);

            //実際のドット値を算出(FLOOR指定)した上で、元のドットが等しいか検証
            while (true)
            {
                // Short means the JSON value floors to fewer dots than wanted, so it is raised by
                // one, and Over lowers it by one. The loop ends only on Equal: at a 1920 total,
                // 521 checks as 1920 * 521 / 10000 = 100.
                var result = ValidateEqualValueInFloored(dotValue, calculateJsonValue, resolutionIndex, isVertical);

                if (result == ValidateEqualValueResult.Equal) 
                {
                    break;
                }
                else if (result == ValidateEqualValueResult.Short) 
                {
                    calculateJsonValue += 1;
                }
                else 
                {
                    calculateJsonValue -= 1;
                }
            }

            return calculateJsonValue;
        }

        public int PercentValueToJsonValue(string percentValue) 
        {
            return ValueConverter.ScalingBaseValue(percentValue, ScaleByPercentToJson);
        }



        public string JsonValueaToPercentValue(int jsonValue) 
        {
            // Decimal division keeps the fraction, so 521 at scale 100 gives "5.21".
            return ((decimal)jsonValue / ScaleByPercentToJson).ToString();
        }

        public int PercentValueToDotValue(string percentValue, int resolutionIndex, bool isVertical = false)
        {
            var jsonValue = PercentValueToJsonValue(percentValue);
            return JsonValueToDotValue(jsonValue, resolutionIndex, isVertical);
        }

        public int JsonValueToDotValue(int jsonValue, int resolutionIndex, bool isVertical = false)
        {
            var resolution = GetResolutionFunc.Invoke(resolutionIndex);
            int horizontal = resolution.Horizontal;
            int vertical = resolution.Vertical;

            int totalDot = isVertical ? vertical : horizontal;

            // Integer arithmetic truncates, so 521 * 1920 / (100 * 100) = 100.
            int dotValue = jsonValue * totalDot / (100 * ScaleByPercentToJson);
            return dotValue;

        }

        public ValidateEqualValueResult ValidateEqualValueInFloored(int dotValue, int jsonValue, int resolutionIndex, bool isVertical = false)
        {
            var resolution = GetResolutionFunc.Invoke(resolutionIndex);
            int horizontal = resolution.Horizontal;
            int vertical = resolution.Vertical;

            // The product and the division are done in int before the result becomes decimal, so
            // the quotient is already truncated and Math.Floor changes nothing. The fixed 10000
            // equals JsonValueToDotValue's divisor only when ScaleByPercentToJson is 100.
            decimal toDotValue = ((isVertical ? vertical : horizontal) * jsonValue) / 10000;

            if (dotValue == Math.Floor(toDotValue))
            {
                return ValidateEqualValueResult.Equal;
            }
            else if (dotValue < Math.Floor(toDotValue))
            {
                return ValidateEqualValueResult.Over;
            }
            else
            {
                return ValidateEqualValueResult.Short;
            }
        }

    }
}
