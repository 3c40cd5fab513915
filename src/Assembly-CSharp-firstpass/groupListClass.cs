using System;

[Serializable]
public class groupListClass
{
    public string name;
    public string[] assetEasy;
    public string[] assetMedium;
    public string[] assetHard;
}
