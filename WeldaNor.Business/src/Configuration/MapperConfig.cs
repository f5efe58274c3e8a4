/*
 * Builds AutoMapper maps that turn two kinds of log record, ProcLogDTO and TransactionLogDTO, into
 * the same four DTOs: procedure, payment, insurance payment and adjustment. Each method passes a
 * configuration callback to ServiceV1.MapperConfig.Register, so a set of maps exists only after
 * its method has been called. The two sets differ in where the payment type and the adjustment
 * order come from.
 */
using AutoMapper;
using WeldaNor.DTO;

namespace WeldaNor.Business.Configuration
{
    public static class MapperConfig
    {
        public static void RegisterDentrixMappings()
        {
            // The key passed is the method's own name via nameof, so the two sets are registered
            // under different names.
            ServiceV1.MapperConfig.Register(nameof(RegisterDentrixMappings), cfg =>
            {
            // Only members named differently are listed; the rest map by matching names under
            // AutoMapper's conventions.
            cfg.CreateMap<ProcLogDTO, ProcedureDTO>()
                .ForMember(x => x.ProcDate, y => y.MapFrom(s => s.ActionDate))
                .ForMember(x => x.PrInsPaidAmt, y => y.MapFrom(s => s.PrInsPaidAmount))
                .ForMember(x => x.ScInsPaidAmt, y => y.MapFrom(s => s.ScInsPaidAmount));

            // PayTypeID is taken from ProcLogOrder here. The EagleSoft payment map sets no such
            // member, so there it maps only by name.
            cfg.CreateMap<ProcLogDTO, PaymentDTO>()
                .ForMember(x => x.PaymentDate, y => y.MapFrom(s => s.ActionDate))
                .ForMember(x => x.PayTypeID, y => y.MapFrom(s => s.ProcLogOrder));

            cfg.CreateMap<ProcLogDTO, InsurancePaymentDTO>()
                .ForMember(x => x.PaymentDate, y => y.MapFrom(s => s.ActionDate));

            // OrderX receives the ToString text of ProcLogOrder, not the value itself.
            cfg.CreateMap<ProcLogDTO, AdjustmentDTO>()
                .ForMember(x => x.AdjustmentDate, y => y.MapFrom(s => s.ActionDate))
                .ForMember(x => x.OrderX, y => y.MapFrom(s => s.ProcLogOrder.ToString()));
            });
        }

        /// <summary>
        /// Same targets as the other registration. Calling both creates maps only for their own
        /// source types, so they can coexist.
        /// </summary>
        public static void RegisterEagleSoftMappings()
        {
            ServiceV1.MapperConfig.Register(nameof(RegisterEagleSoftMappings), cfg =>
            {
            cfg.CreateMap<TransactionLogDTO, ProcedureDTO>()
                .ForMember(x => x.ProcDate, y => y.MapFrom(s => s.ActionDate))
                .ForMember(x => x.PrInsPaidAmt, y => y.MapFrom(s => s.PrInsPaidAmount))
                .ForMember(x => x.ScInsPaidAmt, y => y.MapFrom(s => s.ScInsPaidAmount));

            cfg.CreateMap<TransactionLogDTO, PaymentDTO>()
                .ForMember(x => x.PaymentDate, y => y.MapFrom(s => s.ActionDate));

            cfg.CreateMap<TransactionLogDTO, InsurancePaymentDTO>()
                .ForMember(x => x.PaymentDate, y => y.MapFrom(s => s.ActionDate));

            // Here OrderX comes from the text of AdjustmentType instead of an order field.
            cfg.CreateMap<TransactionLogDTO, AdjustmentDTO>()
                .ForMember(x => x.AdjustmentDate, y => y.MapFrom(s => s.ActionDate))
                .ForMember(x => x.OrderX, y => y.MapFrom(s => s.AdjustmentType.ToString()));
            });
        }
    }
}
