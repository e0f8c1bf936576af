/*
 * Names each readability formula, one member per score system class. The short names that the
 * readability views use for their columns (EN_FleschReadingEase, ARI, Fog, ...) stand for the
 * same values.
 */
namespace BrameVel.BL.Readability
{
    public enum EnumScoreSystem
    {
        Unknown = 0,
        FleschReadingEase,
        FleschKincaid,
        AutomatedReadabilityIndex,
        ColemanLiauIndex,
        GunningFogIndex,
        Smog,
        AverageReadingLevel,
        FleschVaccaFranchina1972,
        FleschVaccaFranchina1986,
        Gulpease,
        KandelMoles,
        SzigrisztFR,
        Huerta,
        SzigrisztES,

        EN_FleschReadingEase = FleschReadingEase,
        EN_FleschKincaid = FleschKincaid,
        ARI = AutomatedReadabilityIndex,
        CLI = ColemanLiauIndex,
        Fog = GunningFogIndex,
        AvgReadLev = AverageReadingLevel,
        IT_FleschVaccaFranchina1972 = FleschVaccaFranchina1972,
        IT_FleschVaccaFranchina1986 = FleschVaccaFranchina1986,
        IT_Gulpease = Gulpease,
        FR_KandelMoles = KandelMoles,
        FR_Szigriszt = SzigrisztFR,
        ES_Huerta = Huerta,
        ES_Szigriszt = SzigrisztES,

        /* the names the readability view keys its colour scales by: grade levels, then ease
           scores; the two it names that no score system computes stand for Unknown */

        flesch = AverageReadingLevel,
        kincaid = FleschKincaid,
        ari = AutomatedReadabilityIndex,
        gunningFog = GunningFogIndex,
        colemanLiau = ColemanLiauIndex,
        smog = Smog,
        newFleshKincaid = FleschReadingEase,
        gulpease = Gulpease,
        franchina = FleschVaccaFranchina1972,
        vacca = FleschVaccaFranchina1986,
        PREst = SzigrisztES,
        PREsm = Huerta,
        subjectivity = Unknown,
        simpleMeasureOfGobbledygook = Unknown
    }
}
