namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface IAppConfig
    {
        #region properties
        string BaseUrl { get; set; }

        string AppVersion { get; set; }

        string AppBuild { get; set; }
        /// <summary>
        /// No unit is shown for this value.
        /// </summary>
        double ConnectionTimeout { get; set; }

        string OpeartingSystemName { get; set; }

        /// <summary>
        /// Read only by BaseService.SetHeaders, which no service calls; a config need not set it.
        /// </summary>
        string ApiVersion => null;

        #endregion properties       

    }
}
