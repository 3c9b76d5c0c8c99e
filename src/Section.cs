/*
 * Holds a group of settings strings, together with the lists and tooltip dictionary made from them
 * by splitting. The derived members are filled only by the Make and ListToDict methods: the full
 * constructor just stores what it is given, and the parameterless one leaves every property null.
 * MakeToolTipsList must run before ListToDict, since ListToDict reads ToolTipList and throws while
 * that list is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Windows10Debloater
{
    internal class Section
    {
        public string FindString { get; set; }
        public string FirstString { get; set; }
        public List<string> StringList { get; set; }
        public string SelectString { get; set; }
        public List<string> SelectList { get; set; }
        public string ToolTipsString { get; set; }
        public List<string> ToolTipList { get; set; }
        public Dictionary<string, string> ToolTipsDict { get; set; }
        public List<RadioButton> RadioButtons { get; set; }
        public string FindString2 { get; set; }

        public Section()
        {
        }

        public Section(string findString, string firstString, List<string> stringList, string selectString, List<string> selectList,
            string toolTipString, List<string> toolTipList, Dictionary<string, string> toolTipDict, List<RadioButton> radioButtons, string findString2)
        {
            FindString = findString;
            FirstString = firstString;
            StringList = stringList;
            SelectString = selectString;
            SelectList = selectList;
            ToolTipsString = toolTipString;
            ToolTipList = toolTipList;
            ToolTipsDict = toolTipDict;
            RadioButtons = radioButtons;
            FindString2 = findString2;
        }

        //comma separated entries become the string list
        public void MakeList()
        {
            // A FirstString of "a,b" gives [a, b], while an empty string gives a list with one
            // empty entry rather than an empty list.
            StringList = FirstString.Split(',').ToList();
        }

        public void MakeSelectList()
        {
            SelectList = SelectString.Split(',').ToList();
        }

        //tooltips are stored as name;tooltip;name;tooltip...
        public void MakeToolTipsList()
        {
            ToolTipList = ToolTipsString.Split(';').ToList();
        }

        //pairs of entries in the tooltip list become key and value; the first occurrence of a key wins
        public void ListToDict()
        {
            ToolTipsDict = new Dictionary<string, string>();
            // Example: "a;x;b;y;" splits into five entries, the last one empty, so i takes 0 and
            // 2, giving {a: x, b: y}; the empty tail, or any unpaired last entry, is left out.
            for (int i = 0; i < ToolTipList.Count() - 1; i += 2)
            {
                if (!ToolTipsDict.ContainsKey(ToolTipList[i]))
                {
                    ToolTipsDict.Add(ToolTipList[i], ToolTipList[i + 1]);
                }
            }
        }

        public void MakeSelectListForOpenPS1()
        {
            SelectList = SelectString.Split(',').ToList();
        }
    }
}
