/*
 * Base for models; SetValue writes a value into a referenced field.
 */
namespace Lornetia.MobileApp.Shared
{
  public class BaseModel
  {
    public BaseModel()
    {

    }

    protected void SetValue<T>(T value, ref T field)
    {
      field = value;
    }
  }
}
