/*
 * Lists eight numbered cut tables, with Undefined as the zero default.
 */
namespace DALVERA.Common.SharedTypes;

public enum CutTables
{
    Undefined,
    CutTable1,
    CutTable2,
    CutTable3,
    CutTable4,
    CutTable5,
    CutTable6,
    CutTable7,
    CutTable8
}
