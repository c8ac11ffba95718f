/*
 * Converts the raw probe type number stored in illumination catalog records into the
 * IlluminatorProbeTypeDescriptors enum; IlluminationProbeRfidData calls it while building from
 * catalog data.
 */
using DALVERA.Common.SubsystemMessagingResource;
using DALVERA.Common.VerifyTools;
using System;



namespace DALVERA.Common.SharedTypes
{
    public static class RfidDataConversion
    {
        /// <summary>
        /// Accepts exactly 0 through 14, each mapped to one enum value; 0 maps to Undefined and is
        /// returned, not rejected. For example, 7 gives StraightIlluminatedLaserProbe and 12 gives
        /// Endo.
        /// </summary>
        public static IlluminatorProbeTypeDescriptors ToIlluminatorProbeTypeDescriptor( UInt32 descriptor )
        {
            switch( descriptor )
            {
                case 0:                                                                 return IlluminatorProbeTypeDescriptors.Undefined;
                case 1:                                                                 return IlluminatorProbeTypeDescriptors.BareEndEndo;
                case 2:                                                                 return IlluminatorProbeTypeDescriptors.BulletEndo;
                case 3:                                                                 return IlluminatorProbeTypeDescriptors.Chandelier;
                case 4:                                                                 return IlluminatorProbeTypeDescriptors.ArticulatingIlluminatedLaserProbe;
                case 5:                                                                 return IlluminatorProbeTypeDescriptors.CurvedIlluminatedLaserProbe;
                case 6:                                                                 return IlluminatorProbeTypeDescriptors.FlexibleCurvedIlluminatedLaserProbe;
                case 7:                                                                 return IlluminatorProbeTypeDescriptors.StraightIlluminatedLaserProbe;
                case 8:                                                                 return IlluminatorProbeTypeDescriptors.MembranePik;
                case 9:                                                                 return IlluminatorProbeTypeDescriptors.RyanPik;
                case 10:                                                                return IlluminatorProbeTypeDescriptors.ShieldedBullet;
                case 11:                                                                return IlluminatorProbeTypeDescriptors.ShieldedBulletWithPik;
                case 12:                                                                return IlluminatorProbeTypeDescriptors.Endo;
                case 13:                                                                return IlluminatorProbeTypeDescriptors.IrrigatingEndo;
                case 14:                                                                return IlluminatorProbeTypeDescriptors.WideAngleEndo;
                // Any other value, such as 15, throws UnhandledCaseException carrying the raw
                // number, which aborts the IlluminationProbeRfidData constructor that made the
                // call.
                default:                                                                throw new UnhandledCaseException( descriptor );
            }
        }
    }
}
