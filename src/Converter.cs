using System;
using System.Collections.Generic;
using System.Linq;

namespace GraphOfSystemDependencies
{
    /// <summary>
    /// Класс-конвертор содержит методы, которые конвертируют данные из разных форматов
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Конвертирует строку, в которой содержатся числа разделённые запятыми, в список чисел
        /// </summary>
        /// <param name="str">Строка с числами разделёнными запятыми</param>
        /// <returns>Список чисел полученных из сторки, или null в случае возникновения исключения</returns>
        public static List<int>? StringToListOfInt(string str)
        {
            // Null and empty input both give null, so callers cannot tell them apart from a string
            // that failed validation.
            if (str == null || str == "") return null;
            List<string> listOfStrWithNumbers = new List<string>();
            try
            {
                // A character other than a digit, comma or space makes the helper throw; that is
                // turned into null here.
                listOfStrWithNumbers = StringToListOfStrings(str);
            }
            catch (Exception)
            {
                return null;
            }
            List<int> listOfNumbers = new List<int>();
            foreach (string strWithNumber in listOfStrWithNumbers)
            {
                // An empty item ("1,,2", a trailing comma) or a value above int.MaxValue gives null.
                if (!int.TryParse(strWithNumber, out int number)) return null;
                listOfNumbers.Add(number);
            }
            return listOfNumbers;
        }

        /// <summary>
        /// Конвертирует строку, в которой содержатся числа разделённые запятыми, в список строк, в которых содержаться числа разделённые запятыми
        /// </summary>
        /// <param name="str">Строка с числами разделёнными запятыми</param>
        /// <returns>Список строк с числами полученных из сторки, или null в случае возникновения исключения</returns>
        public static List<string>? StringToListOfStrings(string str)
        {
            if (string.IsNullOrEmpty(str)) return null;
            // Spaces are dropped first, so "1, 2" is accepted, but tabs and other whitespace are
            // still rejected below.
            string result = str.Replace(" ", "");

            for (int i = 0; i < result.Length; i++)
            {
                //Проверяем, содержит ли строка в себе что-либо другое кроме цифр и запятых разделителей
                if (
                    (result[i] != '1') && (result[i] != '2') && (result[i] != '3') && (result[i] != '4') && (result[i] != '5') &&
                    (result[i] != '6') && (result[i] != '7') && (result[i] != '8') && (result[i] != '9') && (result[i] != '0') &&
                    (result[i] != ',')
                    )
                {
                    // The message is shown to the user, so it is written in the interface
                    // language.
                    throw new Exception("В строках фильтров допускаются только числа. Используйте в качестве разделителя запятую, " +
                        "если нужно несколько чисел-фильтров.");
                    
                }

            }

            // Duplicates are removed as strings, so "1,1,2" gives ["1","2"] while "01,1" keeps
            // both items.
            List<string> splited = result.Split(',').Distinct().ToList();
            return splited;
        }
    }
}
