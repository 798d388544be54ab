/*
 * Declares enums for contact kinds, lettered error codes, fixed or temporary areas and access-code
 * signaling; only ContactType and AccessCodeType give explicit numeric values.
 */
using System;

namespace PelsaVan.Business
{
    public enum ContactType
    {
        RadioGroup = 0,
        RadioMember = 1,
        Console = 2,
        TempConsole = 3
    }

    public enum ErrorCode
    {
        A1,

        B1,
        B2,
        B3,
        B4,

        C1,
        C2,
        C3,

        D1,
        D2,

        E1,
        E2,
        E3,

        F1,

        G1,
        G2,

        H1,
        H2,
        H3,
        H4,
        H5,
        H6,
        H7
    }

    public enum Area_Type
    {
        fix,
        temp
    }

    public enum AccessCodeType
    {
        SAonly,
        SingleTone,
        /// <summary>
        /// SAonly and SingleTone are implicitly 0 and 1, so value 3 stays unassigned and MDC1200
        /// sorts below DTMFTone.
        /// </summary>
        DTMFTone = 4,
        MDC1200 = 2
    } 
}
