/*
 * Builds random display names and screens names against a keyword list, both from '|'-separated
 * strings. RandomNames picks one entry from each fixed list and joins last and first names with no
 * space. isKeyWords returns true on the first keyword found as a substring of userName.
 */
using UnityEngine;

public class NameLib
{
    public int symbol { get; set; }
    public string lastName { get; set; }
    public string firstName { get; set; }
}

public class RandomName 
{
   
    public static string RandomNames()
    {
        NameLib Nl = new NameLib();
        Nl.firstName = "Jack|Jhon|Tyler";
        Nl.lastName = "Nash|Swift|Park";
        string name = null;
        char[] charList = { '|' };
        string[] firstName = Nl.firstName.Split(charList, Nl.firstName.Length);
        string[] lastName = Nl.lastName.Split(charList, Nl.lastName.Length);
        // Unity's integer Random.Range excludes its upper bound, so the indices stay within each
        // array.
        int firstNameid = Random.Range(0, firstName.Length);
        int lastNameid = Random.Range(0, lastName.Length);
        name = lastName[lastNameid] + firstName[firstNameid];
        return name;
    }

    public static bool isKeyWords(string keyWords, string userName)
    {
        char[] charList = { '|' };
        string[] keys = keyWords.Split(charList, keyWords.Length);

        for (int i = 0; i < keys.Length; i ++)
        {
            bool flag = userName.Contains(keys[i]);
            if (flag)
                return true;
        }
        return false;
    }
}
