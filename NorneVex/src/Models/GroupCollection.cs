/*
 * An enumerable group of items under an object Key; enumerating it walks a private list that
 * starts empty.
 */
using System.Collections;

namespace NorneVex.Models;

public partial class GroupCollection<T> : IEnumerable<T>
{
    List<T> _items = [];
    public object Key { get; set; }

    public GroupCollection() { }

    public GroupCollection(object key, IEnumerable<T> items)
    {
    }

    public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
