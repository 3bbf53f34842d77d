namespace BusinessObject
{
    /// <summary>
    /// Maps the firmware id a device reports (GetInfoFirmwareIdTyp) to its protocol generation and
    /// device family. Ids outside the enum give generation 0 and no family.
    /// </summary>
    public static class PipetteTypeConverter
    {
        public static int GetGeneration(int firmwareId)
        {
            if (firmwareId >= (int)GetInfoFirmwareIdTyp.Pipette && firmwareId <= (int)GetInfoFirmwareIdTyp.SGE)
                return 1;
            if (firmwareId >= (int)GetInfoFirmwareIdTyp.PipetteII && firmwareId <= (int)GetInfoFirmwareIdTyp.AssistPlus)
                return 2;
            if (firmwareId >= (int)GetInfoFirmwareIdTyp.PipetteIII && firmwareId <= (int)GetInfoFirmwareIdTyp.Intramag)
                return 3;
            return 0;
        }

        /// <summary>
        /// Voyagers are pipettes; the difference is kept on the pipette type (Voyager).
        /// </summary>
        public static PipetteId GetPipetteType(int firmwareId)
        {
            switch ((GetInfoFirmwareIdTyp)firmwareId)
            {
                case GetInfoFirmwareIdTyp.Pipette:
                case GetInfoFirmwareIdTyp.PipetteII:
                case GetInfoFirmwareIdTyp.VoyagerII:
                case GetInfoFirmwareIdTyp.PipetteIII:
                case GetInfoFirmwareIdTyp.VoyagerIII:
                    return PipetteId.Pipette;
                case GetInfoFirmwareIdTyp.SingleChannel:
                    return PipetteId.DOne;
                case GetInfoFirmwareIdTyp.V96:
                case GetInfoFirmwareIdTyp.V96II:
                    return PipetteId.Viaflo96;
                case GetInfoFirmwareIdTyp.Assist:
                    return PipetteId.Assist;
                case GetInfoFirmwareIdTyp.AssistPlus:
                    return PipetteId.AssistPlus;
                case GetInfoFirmwareIdTyp.Mini96:
                    return PipetteId.Mini96;
                case GetInfoFirmwareIdTyp.Intramag:
                    return PipetteId.IntraMag;
                default:
                    return default;
            }
        }
    }
}
