using System;
using System.Collections.Generic;
using AutoMapper;
using WeldaNor.DTO;
using WeldaNor.ServiceV1.DMService;

namespace WeldaNor.ServiceV1
{
    /// <summary>
    /// The one place where AutoMapper's maps are registered. Served AutoMapper versions allow a
    /// single static configuration, so every named set of maps is kept here and the configuration
    /// is rebuilt from all of them whenever a new set arrives: the maps of every caller stay in
    /// force together, whatever the order and however often they register.
    /// </summary>
    public static class MapperConfig
    {
        private static readonly Dictionary<string, Action<IMapperConfigurationExpression>> registrations = new Dictionary<string, Action<IMapperConfigurationExpression>>();

        public static void Register(string name, Action<IMapperConfigurationExpression> maps)
        {
            lock (registrations)
            {
                if (registrations.ContainsKey(name))
                {
                    return;
                }
                registrations[name] = maps;
                Mapper.Reset();
                Mapper.Initialize(cfg =>
                {
                    foreach (var registration in registrations.Values)
                    {
                        registration(cfg);
                    }
                });
            }
        }

        /// <summary>
        /// Maps each local DTO to the service type UploadData sends, and OfficeDTO to Office.
        /// </summary>
        public static void RegisterMappings()
        {
            Register(nameof(RegisterMappings), cfg =>
            {
                cfg.CreateMap<AppointmentStatusDTO, OfficeAppointmentCode>();
                cfg.CreateMap<ProviderDTO, OfficeProvider>();
                cfg.CreateMap<InsuranceCarrierDTO, OfficeInsuranceCarrier>();
                cfg.CreateMap<ARDataDetailDTO, OfficeARDataDetail>();
                cfg.CreateMap<ProcDescriptionDTO, OfficeServiceDescription>();
                cfg.CreateMap<AppointmentDTO, OfficeAppointment>();
                cfg.CreateMap<ApptProviderDTO, OfficeAppointmentProvider>();
                cfg.CreateMap<ProcedureDTO, OfficeProcedure>();
                cfg.CreateMap<PaymentDTO, OfficePayment>();
                cfg.CreateMap<InsurancePaymentDTO, OfficeInsPayment>();
                cfg.CreateMap<AdjustmentDTO, OfficeAdjustment>();
                cfg.CreateMap<PatientDTO, OfficePatient>();
                cfg.CreateMap<ReferralDTO, OfficeReferral>();
                cfg.CreateMap<FeeScheduleDTO, OfficeFeeSchedule>();
                cfg.CreateMap<ArDTO, OfficeARCurrent>();
                cfg.CreateMap<ArDTO, OfficeARCredit>();
                cfg.CreateMap<ArDTO, OfficeARInsurance>();
                cfg.CreateMap<ApptReasonDTO, OfficeApptReason>();
                cfg.CreateMap<RecallTypeDTO, OfficeRecallType>();
                cfg.CreateMap<RecallPatientDTO, OfficeRecallPatient>();
                cfg.CreateMap<PaymentTypeDTO, OfficePaymentType>();
                cfg.CreateMap<PaymentDTO, OfficeWalkoutPayment>();
                cfg.CreateMap<BillingTypeDTO, OfficeBillingType>();
                cfg.CreateMap<OfficeDTO, Office>()
                    .ForMember(x => x.NewDataAvailable, y => y.MapFrom(s => s.NewDataAvaliable));
            });
        }
    }
}
