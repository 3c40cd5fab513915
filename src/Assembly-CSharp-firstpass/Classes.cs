/*
 * Formats a whole number with a space between each group of three digits, counted from the right.
 */
using System;
using UnityEngine;

[Serializable]
public class Classes : MonoBehaviour
{
    public Classes() {}
    
    public static string PriceForm(int p)
    {
        
        string strValue = "" + p;
        string final = string.Empty;
        int i = 0;
        
        // Walks digits right to left, so 1234567 becomes "1 234 567"; a minus sign counts as a
        // digit.
        for (int i1 = (strValue.Length - 1); 0 <= i1; i1--) {
            if (3 == i) {
                final = (" " + final);
                i = 0;
            }
            
            final = (strValue[i1] + final);
            i++;
        }
        
        return final;
    }
    
    public virtual void Main()
    {
    }
}
