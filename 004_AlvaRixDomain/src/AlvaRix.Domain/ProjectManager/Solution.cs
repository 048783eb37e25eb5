using System.Runtime.Serialization;

namespace AlvaRix.Domain;

/// <summary>
/// The solution: what a solution folder holds; ProjectIDs are the IDs of its projects.
/// </summary>
[DataContract]
public class Solution
{
    [DataMember]
    public string ID { get; private set; }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public List<string> ProjectIDs { get; private set; }

    public event EventHandler? NameChanged;

    public Solution(string id, string name, List<string> projectIDs)
    {
        ID = id;
        Name = name;
        ProjectIDs = projectIDs;
    }
}
