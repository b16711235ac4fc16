namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// What a searchable picker asks for: the text typed so far.
    /// </summary>
    public class ListDropdownModel
    {
        public string SearchText { get; set; }
    }

    /// <summary>
    /// The items a searchable picker offers for its text.
    /// </summary>
    public class SelectableListModel<T>
    {
        public T[] Selectable { get; set; }
    }
}
