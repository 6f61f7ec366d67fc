/*
 * Declares plain integer enums for configuration fields, finish outcomes, log-response fields and
 * panels, plus a struct that pairs two timer integers; none of these types has behavior of its
 * own.
 */
namespace PELRARO.E50LON
{
    enum CONFIGFIELD
    {
        SYSTEMTYPE = 0,
        CTPRIMARYAMPS,
        CTSECONDARY,
        PTRATIO,
        SYSTEMVOLTAGE,
        PHASELOSSVOLTAGE,
        PHASELOSSIMBALANCE,
        NUMDEMANDSUBINTERVALS,
        DEMANDSUBINTERVALLENGTH,
        DISPLAYUNITS
    }

    enum FINISHTYPE
    {
        SUCCESS = 0,
        FAILOKAY,
        ERROR,
        CANCEL
    }

    enum LOGRESPONSEFIELDS
    {
        /// <summary>
        /// Numbering starts at 1, unlike the other enums here, so RECORD1PT1 is 1, RECORD2TIMEDIFF
        /// is 8 and PACKETNUMBER is 9.
        /// </summary>
        RECORD1PT1 = 1,
        RECORD1PT2,
        RECORD1PT3,
        RECORD1TIME,
        RECORD2PT1,
        RECORD2PT2,
        RECORD2PT3,
        RECORD2TIMEDIFF,
        PACKETNUMBER
    }

    enum PANEL
    {
        INSTANTANEOUS = 0,
        DEMAND,
        ENERGY,
        STATUS
    }

    struct TimerInfoStruct
    {
        public int iPeriod;
        public int iDueTime;
    }
}
