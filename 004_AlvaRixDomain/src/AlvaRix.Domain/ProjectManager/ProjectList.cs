/*
 * Keeps projects in a private list and exposes them as an IList with change notifications. Add and
 * Insert raise CollectionChanged with an Add action, Remove and RemoveAt raise Remove, and Clear
 * raises Reset. Every project taken in by the constructor or by Add(item) has its NameChanged
 * forwarded to ItemNameChanged. The parameterless Add gets an ID from the IEntityID, passing this
 * list to it, and a name from GetNewName, so new projects are numbered from the IDs and names
 * already present.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain;

public class ProjectList : IList<Project>, INotifyCollectionChanged, IEntityList
{
    public Project this[int index] { get => ((IList<Project>)Projects)[index]; set => ((IList<Project>)Projects)[index] = value; }

    public int Count => ((ICollection<Project>)Projects).Count;

    public bool IsReadOnly => ((ICollection<Project>)Projects).IsReadOnly;

    private IEntityID EntityID { get; set; }     

    /// <summary>
    /// Highest ID read as an integer, or 0 when empty; IDs "2", "9", "5" give 9, and a non-numeric
    /// ID makes int.Parse throw.
    /// </summary>
    public int LastID
    {
        get
        {
            if (this.Projects.Count == 0)
            {
                return 0;
            }

            return this.Projects.Select((s) => int.Parse(s.ID)).Max();
        }
    }

    public event NotifyCollectionChangedEventHandler? CollectionChanged;
    public event EventHandler? ItemNameChanged;

    /// <summary>
    /// Private so that changes go through this class's methods, which raise the events.
    /// </summary>
    private List<Project> Projects { get; set; } = new List<Project>();

    /// <summary>
    /// EntityID is stored before the early returns, so a null or empty project list still leaves it
    /// set. The given projects are copied into the internal list without raising CollectionChanged,
    /// since nobody can have subscribed yet.
    /// </summary>
    public ProjectList(List<Project> projects, IEntityID entityID)
    {
        this.EntityID = entityID;
        if (projects == null) { return; }
        if (projects.Count == 0) { return; }
        if (entityID == null) { return; }

        this.Projects.AddRange(projects);

        foreach (var project in projects)
        {
            // The sender passed on is the renamed project, so subscribers can tell which item
            // changed.
            project.NameChanged += (sender, e) =>
            {
                if (this.ItemNameChanged != null)
                {
                    this.ItemNameChanged(sender, e);
                }
            };
        }

        this.EntityID = entityID;
    }

    public ProjectList(IEntityID entityID)
    {
        this.EntityID = entityID;
    }

    /// <summary>
    /// Builds a project with a new ID, a generated name and an empty string list, then uses
    /// Add(item) so it gets rename forwarding and an Add notification.
    /// </summary>
    public void Add()
    {
        var id = this.EntityID.NewID(this);
        var name = this.GetNewName();
        var project = new Project(id, name, new List<string>());
        this.Add(project);
    }

    public void Add(Project item)
    {
        ((ICollection<Project>)this.Projects).Add(item);

        item.NameChanged += (sender, e) =>
        {
            if (this.ItemNameChanged != null)
            {
                this.ItemNameChanged(sender, e);
            }
        };

        // Raised only when a handler is attached.
        if (CollectionChanged != null)
        {
            CollectionChanged(this, 
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }
    }

    public void Clear()
    {
        ((ICollection<Project>)Projects).Clear();

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public bool Contains(Project item)
    {
        return ((ICollection<Project>)Projects).Contains(item);
    }

    public void CopyTo(Project[] array, int arrayIndex)
    {
        ((ICollection<Project>)Projects).CopyTo(array, arrayIndex);
    }

    public IEnumerator<Project> GetEnumerator()
    {
        return ((IEnumerable<Project>)Projects).GetEnumerator();
    }

    public int IndexOf(Project item)
    {
        return ((IList<Project>)Projects).IndexOf(item);
    }

    public void Insert(int index, Project item)
    {
        ((IList<Project>)Projects).Insert(index, item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
    }

    public bool Remove(Project item)
    {
        bool result = ((ICollection<Project>)Projects).Remove(item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
        }

        return result;
    }

    public void RemoveAt(int index)
    {
        // Read before removal so the notification carries the removed project; an out-of-range
        // index throws before the list changes.
        var result = this.Projects[index];
        ((IList<Project>)Projects).RemoveAt(index);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, result));
        }
    }

    /// <summary>
    /// Takes the largest number in names containing "Project" followed by digits and adds one:
    /// "Project1", "Demo", "Project4" give "Project5". The pattern is not anchored, so
    /// "OldProject12" counts as 12. No match gives "Project1", and digits beyond int range make
    /// int.Parse throw.
    /// </summary>
    private string GetNewName()
    {
        if (this.Projects.Count == 0)
        {
            return "Project" + 1.ToString();
        }

        var number = Projects
            .Where((s) => Regex.IsMatch(s.Name, "Project[0-9]+"))
            .Select((s) => int.Parse(Regex.Match(s.Name, "Project[0-9]+").Value.Replace("Project", "")))
            .DefaultIfEmpty(0)
            .Max() + 1;

        return "Project" + number.ToString();
    }

    IEnumerator IEnumerable.GetEnumerator() => Projects.GetEnumerator();
}
