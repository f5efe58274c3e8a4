/*
 * Builds the Autofac container that the rest of the program resolves services from, and keeps it
 * in BaseContainer. Each register method builds a new container and replaces the old one, so only
 * the last call's registrations remain. RegisterAllTypes is the only method that adds an IDental
 * adapter, and UploadManager needs that adapter.
 */
using Autofac;
using WeldaNor.Business.DentalManagement;
using WeldaNor.Business.Support;
using WeldaNor.Interfaces;
using WeldaNor.ServiceV1;

namespace WeldaNor.Business
{
    public static class IoCContainer
    {
        /// <summary>
        /// Null until one of the register methods runs; the private setter means only this class
        /// can replace it.
        /// </summary>
        public static IContainer BaseContainer { get; private set; }

        public static void RegisterServiceType()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<UploadData>().As<IServiceUpload>();
            BaseContainer = builder.Build();
        }

        public static void RegisterServiceType<T>() where T : IServiceUpload
        {
            var builder = new ContainerBuilder();
            // T takes the place of UploadData, and, as in the method above, no IDental is
            // registered.
            builder.RegisterType<T>().As<IServiceUpload>();
            BaseContainer = builder.Build();
        }

        /// <summary>
        /// Picks the IDental adapter from the practice software id, one of Enums.PMSIds. An
        /// unlisted id registers no IDental, so resolving IDental later throws.
        /// </summary>
        public static void RegisterAllTypes(int pmsId)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<UploadData>().As<IServiceUpload>();
            switch ((Enums.PMSIds)pmsId)
            {
                case Enums.PMSIds.DentrixG5_G6:
                case Enums.PMSIds.DentrixG6_2:
                    builder.RegisterType<Dentrix>().As<IDental>();
                    break;
                case Enums.PMSIds.EagleSoftv17:
                case Enums.PMSIds.EagleSoftv18:
                    builder.RegisterType<EagleSoft>().As<IDental>();
                    break;
                case Enums.PMSIds.OpenDental:
                    builder.RegisterType<OpenDental>().As<IDental>();
                    break;
            }
            BaseContainer = builder.Build();
        }
    }
}
