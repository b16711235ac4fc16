/*
 * Describes one self-service entry: its mobile key, enabled flag, Order number, icon font and
 * optional dynamic request form, with Description choosing which name to show.
 */
namespace Lornetia.MobileApp.Shared
{
  public class SelfServiceModel
  {
    string keyMobile;
    bool enabledMobile;
    int order;
    /// <summary>
    /// When null, Description falls back to KeyMobile; an empty string is not null, so it is
    /// returned as the description.
    /// </summary>
    string dynamicRequestName;
    string dynamicRequestTypeId;
    string iconFont;

    public string KeyMobile
    {
      get => keyMobile; set => keyMobile = value;
    }
    public bool EnabledMobile
    {
      get => enabledMobile; set => enabledMobile = value;
    }
    public int Order
    {
      get => order; set => order = value;
    }
    public string DynamicRequestName
    {
      get => dynamicRequestName; set => dynamicRequestName = value;
    }
    public string DynamicRequestTypeId
    {
      get => dynamicRequestTypeId; set => dynamicRequestTypeId = value;
    }
    public string IconFont
    {
      get => iconFont; set => iconFont = value;
    }
    /// <summary>
    /// The service's name: the dynamic form's name, else its mobile key.
    /// </summary>
    public string Description => DynamicRequestName ?? KeyMobile;
  }
}
