using Newtonsoft.Json;

namespace WeldaNor.ServiceV1.Support
{
    public static class SupportMethods
    {
        /// <summary>
        /// The JSON text of the model, as the upload service reads it after un-gzipping.
        /// </summary>
        public static string SerializeModel(object model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }
}
