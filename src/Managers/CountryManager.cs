/*
 * Keeps one shared list of country entries, each pairing a two-letter code with a localized
 * display name, and uses it to fill WinForms combo boxes and to map between codes, names and the
 * current selection. The static constructor builds the list once, before any member is used, and
 * every method then reads that same list through the Countries property or the field directly. An
 * entry with an empty code sits at index 0, and InitComboBox either keeps it as the initial
 * selection or removes it. SetComboBoxCountryCode later tells those two setups apart by item
 * count. Reads go through GetCountryCode and both GetCountryName overloads, which return
 * String.Empty instead of failing on null, unselected or unmatched input.
 */
using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static because the list is built once per application domain and shared by every caller.
    /// There is no per-instance state, so each method works only on the ComboBox passed in and on
    /// the shared list.
    /// </summary>
    public static class CountryManager
    {
        /// <summary>
        /// The one list behind every combo box filled here. Readonly fixes only the reference, not
        /// the contents: items can still be added, removed or reordered through the Countries
        /// property, and later calls see any such change, including the item-count check in
        /// SetComboBoxCountryCode. The order set in the static constructor matters, because
        /// InitComboBox treats index 0 as the placeholder.
        /// </summary>
        static readonly SortableBindingList<CountryInfo> countries = new SortableBindingList<CountryInfo>();

        /// <summary>
        /// Runs once, before the first access to any member of the class, and fills the list in a
        /// fixed order: the placeholder first, then five entries pinned to the top, then the rest
        /// in alphabetical order of their resource names. Each display name is read from the
        /// BusinessResources properties at this moment and passed to CountryInfo as a string. The
        /// names therefore follow the UI culture in effect when the class is first touched, and a
        /// later culture switch does not refresh them. The block adds 247 entries in all, the
        /// placeholder included.
        /// </summary>
        static CountryManager()
        {
            // Placeholder entry with an empty code. It must stay first, because InitComboBox
            // selects index 0 for drop-down lists and removes index 0 for editable boxes.
            // GetCountryName(string) returns early on an empty code, so a name lookup never lands
            // on this entry.
            countries.Add(new CountryInfo(String.Empty, "---------"));
            // These five entries come before the alphabetical block so they appear at the top of a
            // filled combo box. They are not repeated further down, so a code lookup for any of
            // them finds a single entry.
            countries.Add(new CountryInfo("US", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUnitedStates));
            countries.Add(new CountryInfo("DE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGermany));
            countries.Add(new CountryInfo("NL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNetherlands));
            countries.Add(new CountryInfo("CA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCanada));
            countries.Add(new CountryInfo("GB", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUnitedKingdom));
            // Start of the alphabetical block. Codes are stored in upper case exactly as written
            // here. That matters for SetComboBoxCountryCode, which compares codes
            // case-sensitively.
            countries.Add(new CountryInfo("AF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAfghanistan));
            countries.Add(new CountryInfo("AX", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAlandIslands));
            countries.Add(new CountryInfo("AL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAlbania));
            countries.Add(new CountryInfo("DZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAlgeria));
            countries.Add(new CountryInfo("AS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAmericanSamoa));
            countries.Add(new CountryInfo("AD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAndorra));
            countries.Add(new CountryInfo("AO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAngola));
            countries.Add(new CountryInfo("AI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAnguilla));
            countries.Add(new CountryInfo("AQ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAntarctica));
            countries.Add(new CountryInfo("AG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAntiguaAndBarbuda));
            countries.Add(new CountryInfo("AR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryArgentina));
            countries.Add(new CountryInfo("AM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryArmenia));
            countries.Add(new CountryInfo("AW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAruba));
            countries.Add(new CountryInfo("AU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAustralia));
            countries.Add(new CountryInfo("AT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAustria));
            countries.Add(new CountryInfo("AZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryAzerbaijan));
            countries.Add(new CountryInfo("BS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBahamas));
            countries.Add(new CountryInfo("BH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBahrain));
            countries.Add(new CountryInfo("BD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBangladesh));
            countries.Add(new CountryInfo("BB", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBarbados));
            countries.Add(new CountryInfo("BY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBelarus));
            countries.Add(new CountryInfo("BE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBelgium));
            countries.Add(new CountryInfo("BZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBelize));
            countries.Add(new CountryInfo("BJ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBenin));
            countries.Add(new CountryInfo("BM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBermuda));
            countries.Add(new CountryInfo("BT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBhutan));
            countries.Add(new CountryInfo("BO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBolivia));
            countries.Add(new CountryInfo("BA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBosniaAndHerzegovina));
            countries.Add(new CountryInfo("BW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBotswana));
            countries.Add(new CountryInfo("BV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBouvetIsland));
            countries.Add(new CountryInfo("BR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBrazil));
            countries.Add(new CountryInfo("IO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBritishIndianOceanTerritory));
            countries.Add(new CountryInfo("BN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBruneiDarussalam));
            countries.Add(new CountryInfo("BG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBulgaria));
            countries.Add(new CountryInfo("BF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBurkinaFaso));
            countries.Add(new CountryInfo("BI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryBurundi));
            countries.Add(new CountryInfo("KH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCambodia));
            countries.Add(new CountryInfo("CM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCameroon));
            countries.Add(new CountryInfo("CV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCapeVerde));
            countries.Add(new CountryInfo("KY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCaymanIslands));
            countries.Add(new CountryInfo("CF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCentralAfricanRepublic));
            countries.Add(new CountryInfo("TD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryChad));
            countries.Add(new CountryInfo("CL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryChile));
            countries.Add(new CountryInfo("CN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryChina));
            countries.Add(new CountryInfo("CX", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryChristmasIsland));
            countries.Add(new CountryInfo("CC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCocoskeelingIslands));
            countries.Add(new CountryInfo("CO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryColombia));
            countries.Add(new CountryInfo("KM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryComoros));
            countries.Add(new CountryInfo("CG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCongo));
            countries.Add(new CountryInfo("CD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCongoRepublic));
            countries.Add(new CountryInfo("CK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCookIslands));
            countries.Add(new CountryInfo("CR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCosta_Rica));
            countries.Add(new CountryInfo("CI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCoteIvoire));
            countries.Add(new CountryInfo("HR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCroatia));
            countries.Add(new CountryInfo("CU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCuba));
            countries.Add(new CountryInfo("CY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCyprus));
            countries.Add(new CountryInfo("CZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryCzechRepublic));
            countries.Add(new CountryInfo("DK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryDenmark));
            countries.Add(new CountryInfo("DJ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryDjibouti));
            countries.Add(new CountryInfo("DM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryDominica));
            countries.Add(new CountryInfo("DO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryDominicanRepublic));
            countries.Add(new CountryInfo("EC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEcuador));
            countries.Add(new CountryInfo("EG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEgypt));
            countries.Add(new CountryInfo("SV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryElSalvador));
            countries.Add(new CountryInfo("GQ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEquatorialGuinea));
            countries.Add(new CountryInfo("ER", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEritrea));
            countries.Add(new CountryInfo("EE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEstonia));
            countries.Add(new CountryInfo("ET", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryEthiopia));
            countries.Add(new CountryInfo("FK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFalklandIslandsMalvinas));
            countries.Add(new CountryInfo("FO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFaroeIslands));
            countries.Add(new CountryInfo("FJ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFiji));
            countries.Add(new CountryInfo("FI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFinland));
            countries.Add(new CountryInfo("FR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFrance));
            countries.Add(new CountryInfo("GF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFrenchGuiana));
            countries.Add(new CountryInfo("PF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFrenchPolynesia));
            countries.Add(new CountryInfo("TF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryFrenchSouthernTerritories));
            countries.Add(new CountryInfo("GA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGabon));
            countries.Add(new CountryInfo("GM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGambia));
            countries.Add(new CountryInfo("GE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGeorgia));
            countries.Add(new CountryInfo("GH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGhana));
            countries.Add(new CountryInfo("GI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGibraltar));
            countries.Add(new CountryInfo("GR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGreece));
            countries.Add(new CountryInfo("GL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGreenland));
            countries.Add(new CountryInfo("GD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGrenada));
            countries.Add(new CountryInfo("GP", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuadeloupe));
            countries.Add(new CountryInfo("GU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuam));
            countries.Add(new CountryInfo("GT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuatemala));
            countries.Add(new CountryInfo("GG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuernsey));
            countries.Add(new CountryInfo("GN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuinea));
            countries.Add(new CountryInfo("GW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuineaBissau));
            countries.Add(new CountryInfo("GY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryGuyana));
            countries.Add(new CountryInfo("HT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryHaiti));
            countries.Add(new CountryInfo("HM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryHeardIslandAndMcdonaldIslands));
            countries.Add(new CountryInfo("HN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryHonduras));
            countries.Add(new CountryInfo("HK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryHongKong));
            countries.Add(new CountryInfo("HU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryHungary));
            countries.Add(new CountryInfo("IS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIceland));
            countries.Add(new CountryInfo("IN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIndia));
            countries.Add(new CountryInfo("ID", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIndonesia));
            countries.Add(new CountryInfo("IR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIranIslamicRepublicOf));
            countries.Add(new CountryInfo("IQ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIraq));
            countries.Add(new CountryInfo("IE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIreland));
            countries.Add(new CountryInfo("IM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIsleOfMan));
            countries.Add(new CountryInfo("IL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryIsrael));
            countries.Add(new CountryInfo("IT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryItaly));
            countries.Add(new CountryInfo("JM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryJamaica));
            countries.Add(new CountryInfo("JP", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryJapan));
            countries.Add(new CountryInfo("JE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryJersey));
            countries.Add(new CountryInfo("JO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryJordan));
            countries.Add(new CountryInfo("KZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKazakhstan));
            countries.Add(new CountryInfo("KE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKenya));
            countries.Add(new CountryInfo("KI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKiribati));
            countries.Add(new CountryInfo("KP", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKoreaDemocraticPeopleRepublicOf));
            countries.Add(new CountryInfo("KR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKoreaRepublicOf));
            countries.Add(new CountryInfo("KW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKuwait));
            countries.Add(new CountryInfo("KG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryKyrgyzstan));
            countries.Add(new CountryInfo("LA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLaoPeopleDemocraticRepublic));
            countries.Add(new CountryInfo("LV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLatvia));
            countries.Add(new CountryInfo("LB", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLebanon));
            countries.Add(new CountryInfo("LS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLesotho));
            countries.Add(new CountryInfo("LR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLiberia));
            countries.Add(new CountryInfo("LY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLibyanArabJamahiriya));
            countries.Add(new CountryInfo("LI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLiechtenstein));
            countries.Add(new CountryInfo("LT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLithuania));
            countries.Add(new CountryInfo("LU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryLuxembourg));
            countries.Add(new CountryInfo("MO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMacao));
            countries.Add(new CountryInfo("MK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMacedoniaTheFormerYugoslavRepublicOf));
            countries.Add(new CountryInfo("MG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMadagascar));
            countries.Add(new CountryInfo("MW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMalawi));
            countries.Add(new CountryInfo("MY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMalaysia));
            countries.Add(new CountryInfo("MV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMaldives));
            countries.Add(new CountryInfo("ML", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMali));
            countries.Add(new CountryInfo("MT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMalta));
            countries.Add(new CountryInfo("MH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMarshallIslands));
            countries.Add(new CountryInfo("MQ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMartinique));
            countries.Add(new CountryInfo("MR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMauritania));
            countries.Add(new CountryInfo("MU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMauritius));
            countries.Add(new CountryInfo("YT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMayotte));
            countries.Add(new CountryInfo("MX", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMexico));
            countries.Add(new CountryInfo("FM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMicronesiaFederatedStatesOf));
            countries.Add(new CountryInfo("MD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMoldova));
            countries.Add(new CountryInfo("MC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMonaco));
            countries.Add(new CountryInfo("MN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMongolia));
            countries.Add(new CountryInfo("ME", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMontenegro));
            countries.Add(new CountryInfo("MS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMontserrat));
            countries.Add(new CountryInfo("MA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMorocco));
            countries.Add(new CountryInfo("MZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMozambique));
            countries.Add(new CountryInfo("MM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryMyanmar));
            countries.Add(new CountryInfo("NA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNamibia));
            countries.Add(new CountryInfo("NR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNauru));
            countries.Add(new CountryInfo("NP", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNepal));
            countries.Add(new CountryInfo("AN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNetherlandsAntilles));
            countries.Add(new CountryInfo("NC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNewCaledonia));
            countries.Add(new CountryInfo("NZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNewZealand));
            countries.Add(new CountryInfo("NI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNicaragua));
            countries.Add(new CountryInfo("NE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNiger));
            countries.Add(new CountryInfo("NG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNigeria));
            countries.Add(new CountryInfo("NU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNiue));
            countries.Add(new CountryInfo("NF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNorfolkIsland));
            countries.Add(new CountryInfo("MP", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNorthernMarianaIslands));
            countries.Add(new CountryInfo("NO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryNorway));
            countries.Add(new CountryInfo("OM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryOman));
            countries.Add(new CountryInfo("PK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPakistan));
            countries.Add(new CountryInfo("PW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPalau));
            countries.Add(new CountryInfo("PS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPalestinianTerritoryOccupied));
            countries.Add(new CountryInfo("PA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPanama));
            countries.Add(new CountryInfo("PG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPapuaNewGuinea));
            countries.Add(new CountryInfo("PY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryParaguay));
            countries.Add(new CountryInfo("PE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPeru));
            countries.Add(new CountryInfo("PH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPhilippines));
            countries.Add(new CountryInfo("PN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPitcairn));
            countries.Add(new CountryInfo("PL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPoland));
            countries.Add(new CountryInfo("PT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPortugal));
            countries.Add(new CountryInfo("PR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryPuertoRico));
            countries.Add(new CountryInfo("QA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryQatar));
            countries.Add(new CountryInfo("RE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryReunion));
            countries.Add(new CountryInfo("RO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryRomania));
            countries.Add(new CountryInfo("RU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryRussia));
            countries.Add(new CountryInfo("RW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryRwanda));
            countries.Add(new CountryInfo("BL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintBarthelemy));
            countries.Add(new CountryInfo("SH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintHelena));
            countries.Add(new CountryInfo("KN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintKittsAndNevis));
            countries.Add(new CountryInfo("LC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintLucia));
            countries.Add(new CountryInfo("MF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintMartin));
            countries.Add(new CountryInfo("PM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintPierreAndMiquelon));
            countries.Add(new CountryInfo("VC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaintVincentAndTheGrenadines));
            countries.Add(new CountryInfo("WS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySamoa));
            countries.Add(new CountryInfo("SM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySanMarino));
            countries.Add(new CountryInfo("ST", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaoTomeAndPrincipe));
            countries.Add(new CountryInfo("SA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySaudiArabia));
            countries.Add(new CountryInfo("SN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySenegal));
            countries.Add(new CountryInfo("RS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySerbia));
            countries.Add(new CountryInfo("SC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySeychelles));
            countries.Add(new CountryInfo("SL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySierraLeone));
            countries.Add(new CountryInfo("SG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySingapore));
            countries.Add(new CountryInfo("SK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySlovakia));
            countries.Add(new CountryInfo("SI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySlovenia));
            countries.Add(new CountryInfo("SB", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySolomonIslands));
            countries.Add(new CountryInfo("SO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySomalia));
            countries.Add(new CountryInfo("ZA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySouthAfrica));
            countries.Add(new CountryInfo("GS", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySouthGeorgiaAndTheSouthSandwichIslands));
            countries.Add(new CountryInfo("ES", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySpain));
            countries.Add(new CountryInfo("LK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySriLanka));
            countries.Add(new CountryInfo("SD", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySudan));
            countries.Add(new CountryInfo("SR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySuriname));
            countries.Add(new CountryInfo("SJ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySvalbardAndJanMayen));
            countries.Add(new CountryInfo("SZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySwaziland));
            countries.Add(new CountryInfo("SE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySweden));
            countries.Add(new CountryInfo("CH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySwitzerland));
            countries.Add(new CountryInfo("SY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountrySyrianArabRepublic));
            countries.Add(new CountryInfo("TW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTaiwan));
            countries.Add(new CountryInfo("TJ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTajikistan));
            countries.Add(new CountryInfo("TZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTanzaniaUnitedRepublicOf));
            countries.Add(new CountryInfo("TH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryThailand));
            countries.Add(new CountryInfo("TL", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTimorLeste));
            countries.Add(new CountryInfo("TG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTogo));
            countries.Add(new CountryInfo("TK", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTokelau));
            countries.Add(new CountryInfo("TO", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTonga));
            countries.Add(new CountryInfo("TT", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTrinidadAndTobago));
            countries.Add(new CountryInfo("TN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTunisia));
            countries.Add(new CountryInfo("TR", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTurkey));
            countries.Add(new CountryInfo("TM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTurkmenistan));
            countries.Add(new CountryInfo("TC", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTurksAndCaicosIslands));
            countries.Add(new CountryInfo("TV", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryTuvalu));
            countries.Add(new CountryInfo("UG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUganda));
            countries.Add(new CountryInfo("UA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUkraine));
            countries.Add(new CountryInfo("AE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUnitedArabEmirates));
            countries.Add(new CountryInfo("UM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUnitedStatesMinorOutlyingIslands));
            countries.Add(new CountryInfo("UY", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUruguay));
            countries.Add(new CountryInfo("UZ", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryUzbekistan));
            countries.Add(new CountryInfo("VU", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVanuatu));
            countries.Add(new CountryInfo("VA", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVaticanCityState));
            countries.Add(new CountryInfo("VE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVenezuela));
            countries.Add(new CountryInfo("VN", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVietNam));
            countries.Add(new CountryInfo("VG", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVirginIslandsBritish));
            countries.Add(new CountryInfo("VI", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryVirginIslandsUs));
            countries.Add(new CountryInfo("WF", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryWallisAndFutuna));
            countries.Add(new CountryInfo("EH", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryWesternSahara));
            countries.Add(new CountryInfo("YE", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryYemen));
            countries.Add(new CountryInfo("ZM", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryZambia));
            countries.Add(new CountryInfo("ZW", Daldevel.RemoteDesktopManager.Properties.BusinessResources.CountryZimbabwe));
        }

        /// <summary>
        /// Returns the shared list itself, not a copy. A caller that binds to it or edits it
        /// affects every combo box that InitComboBox fills afterwards, and changes the count that
        /// SetComboBoxCountryCode compares against.
        /// </summary>
        public static SortableBindingList<CountryInfo> Countries
        {
            get
            {
                return CountryManager.countries;
            }
        }

        /// <summary>
        /// Fills comboBox with every entry of the shared list, in list order. With dropDownList
        /// true, the box is switched to DropDownList style, keeps the placeholder and selects it,
        /// so Items.Count equals the list count. With dropDownList false, the style is left as it
        /// was and the placeholder is removed, which leaves one item fewer: 246 items for the 247
        /// entries. In that case no selection is set here.
        /// </summary>
        public static void InitComboBox(ComboBox comboBox, bool dropDownList)
        {
            // A null box is ignored: nothing is filled and no exception is thrown.
            if (comboBox == null)
            {
                return;
            }

            // Only the true case touches DropDownStyle. With false, the box keeps whatever style
            // it already has, so an editable box stays editable.
            if (dropDownList)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            // Sets Tag to a fixed marker string on every call, replacing any earlier Tag value.
            // Nothing in this class reads it back.
            comboBox.Tag = "[Value]";
            // Clearing first makes the method repeatable. When it runs again, as
            // SetComboBoxCountryCode does, it rebuilds the item list instead of appending a second
            // copy.
            comboBox.Items.Clear();

            // The items are the CountryInfo objects themselves, the same references held in the
            // shared list. That is what lets GetCountryCode and GetCountryName cast SelectedItem
            // back to CountryInfo.
            foreach (CountryInfo category in Countries)
            {
                comboBox.Items.Add(category);
            }

            // The branch is taken after filling, so both paths start from the full list with the
            // placeholder at index 0.
            if (dropDownList)
            {
                // Selecting index 0 shows the placeholder. A freshly filled drop-down list
                // therefore starts with no real country chosen, and GetCountryCode reports the
                // placeholder's code.
                comboBox.SelectedIndex = 0;
            }
            else
            {
                // Removing index 0 relies on the placeholder being first, so an editable box holds
                // only real countries. SetComboBoxCountryCode later detects this one-item
                // difference.
                comboBox.Items.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns the code of the selected entry. Every failure path yields String.Empty rather
        /// than null or an exception: a null box, no selection (SelectedIndex -1), or a selected
        /// item that is not a CountryInfo, such as an object added to Items by other code.
        /// </summary>
        public static string GetCountryCode(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                return string.Empty;
            }

            // Checked before SelectedItem so that an unselected or empty box returns at once.
            if (comboBox.SelectedIndex < 0)
            {
                return string.Empty;
            }

            // The as cast yields null instead of throwing when the item has another type, and the
            // next check turns that null into an empty result.
            CountryInfo info = comboBox.SelectedItem as CountryInfo;
            if (info == null)
            {
                return string.Empty;
            }
            // When the placeholder is selected, this is whatever CountryInfo holds for the empty
            // code it was given in the static constructor. A caller comparing the result with
            // String.Empty should keep that case in mind alongside the no-selection case.
            return info.CountryCode;
        }

        /// <summary>
        /// Uses the same guards as GetCountryCode but returns the display name: the localized text
        /// read from resources when the class was first used. For the placeholder it is the dash
        /// text passed in the static constructor, not an empty string, so an empty result here
        /// means no usable selection.
        /// </summary>
        public static string GetCountryName(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                return string.Empty;
            }

            // A box filled with dropDownList false has no selection until one is made, so right
            // after InitComboBox this returns String.Empty.
            if (comboBox.SelectedIndex < 0)
            {
                return string.Empty;
            }

            CountryInfo info = comboBox.SelectedItem as CountryInfo;
            if (info == null)
            {
                return string.Empty;
            }
            return info.CountryName;
        }

        /// <summary>
        /// Finds a name from a code by scanning the shared list in order and returning the first
        /// entry whose code matches, ignoring case. For example, "de" and "DE" both become "DE" and
        /// match the entry added for Germany, returning its resource name, while "XX" matches
        /// nothing and yields String.Empty. The scan is linear, so a miss costs one comparison per
        /// entry, 247 in all.
        /// </summary>
        public static string GetCountryName(string countryCode)
        {
            // Null or empty input returns before the loop. This also keeps the lookup from
            // matching the placeholder, whose code is empty.
            if (string.IsNullOrEmpty(countryCode)) {
                return string.Empty;
            }
            foreach (CountryInfo info in Countries) {
                // Both sides are upper-cased on every pass, which makes this overload
                // case-insensitive. SetComboBoxCountryCode, by contrast, compares codes exactly as
                // given.
                if (info.CountryCode.ToUpper() == countryCode.ToUpper()) {
                    return info.CountryName;
                }
            }
            // Also returned for any code not in the list, so callers cannot tell an unknown code
            // from an empty one by the result.
            return string.Empty;
        }

        /// <summary>
        /// Selects the entry whose code equals countryCode and returns true. It returns false when
        /// the box is null, the code is null or empty, or no item matches. The comparison is exact
        /// and case-sensitive: "DE" selects the Germany entry, while "de" matches nothing, returns
        /// false and leaves the current selection alone. Only CountryInfo items are considered, so
        /// other objects in Items are skipped.
        /// </summary>
        public static bool SetComboBoxCountryCode(ComboBox comboBox, string countryCode)
        {
            // A null box returns before any refilling, so the count check below always has a box
            // to work on.
            if (comboBox == null)
            {
                return false;
            }

            // Compares the box's item count with the shared list's to decide whether the box needs
            // filling. A box filled with dropDownList true has the same count and is left as is.
            // An empty box, a box filled with dropDownList false, or a box holding unrelated items
            // is rebuilt as a DropDownList. For example, an editable box with 246 items against
            // 247 list entries is refilled, gets the placeholder back and has its style switched
            // to DropDownList.
            if (comboBox.Items.Count != countries.Count)
            {
                // Runs before the empty-code check. Even a call that ends up returning false may
                // therefore refill the box, change its style and select the placeholder.
                InitComboBox(comboBox, true);
            }

            // A null or empty code returns false without changing the selection, so this method
            // cannot select the placeholder; that takes SelectedIndex 0.
            if (string.IsNullOrEmpty(countryCode))
            {
                return false;
            }

            // Walks the box's own Items rather than the shared list, so the object assigned to
            // SelectedItem is one actually in the box. The first match wins.
            foreach (Object o in comboBox.Items)
            {
                // The as cast lets items of other types fall through as null, and the null check
                // then skips them.
                CountryInfo info = o as CountryInfo;
                if (info != null && info.CountryCode == countryCode)
                {
                    // Assigning SelectedItem moves the selection. If the index actually changes,
                    // the box's selection-changed handlers run before this method returns true.
                    comboBox.SelectedItem = o;
                    return true;
                }
            }
            // Reached when the code is non-empty but no CountryInfo in the box carries it exactly,
            // such as a lower-case code or a code missing from the list.
            return false;
        }
    }
}
