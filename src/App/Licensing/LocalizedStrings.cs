/*
 * Holds eight static tables of interface texts, each mapping an entry key to an inner dictionary
 * from language key to display text, with every key and text produced by a ResourceStrings call.
 * All tables are filled in one pass when the class is initialized. GetLocalizedText reads them:
 * the caller passes one table and one key, and it picks the text for AppState.CultureInfoLang or
 * falls back to the GetString257() language. Every entry builds its own inner dictionary, so no
 * two tables share a dictionary object. Many tables still repeat the same keys and resource calls,
 * so a text meant to change everywhere must be edited in each table or in the resource it calls.
 */
using System.Collections.Generic;
using Resources;

namespace App.Licensing
{
    /// <summary>
    /// Being static, the class has no instances, and its fields are built once by the type
    /// initializer, in declaration order, before first use. If any ResourceStrings call throws
    /// during that pass, the runtime wraps the error in a TypeInitializationException, and every
    /// later use of the class fails with it. A broken resource therefore disables every lookup
    /// here, not only the entry that calls it.
    /// </summary>
    internal static class LocalizedStrings
    {
        private const string DefaultCultureName = "en-US";

        /// <summary>
        /// Every inner dictionary here and in the other seven tables lists the same five
        /// language-key calls: GetString259(), GetString257(), GetString262(), GetString264() and
        /// GetString266(). The index-initializer form calls the dictionary setter, so if two outer
        /// key calls ever return the same string, the later entry replaces the earlier one without
        /// an error. GetString310() and GetString316() map to identical texts, GetString311() to
        /// GetString315(). GetString317() gives GetString318() for all five languages. Keys are
        /// compared with the default ordinal, case-sensitive string comparer, because no comparer
        /// is passed to new().
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> MessageTexts = new()
        {
            [ResourceStrings.GetString258()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString260(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString261(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString263(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString265(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString267(),
            },

            [ResourceStrings.GetString268()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString269(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString270(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString271(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString272(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString273(),
            },

            [ResourceStrings.GetString274()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString275(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString276(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString277(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString278(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString279(),
            },

            [ResourceStrings.GetString280()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString281(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString282(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString283(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString284(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString285(),
            },

            [ResourceStrings.GetString286()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString287(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString288(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString289(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString290(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString291(),
            },

            [ResourceStrings.GetString292()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString293(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString294(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString295(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString296(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString297(),
            },

            [ResourceStrings.GetString298()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString299(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString300(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString301(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString302(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString303(),
            },

            [ResourceStrings.GetString304()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString305(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString306(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString307(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString308(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString309(),
            },

            [ResourceStrings.GetString310()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString311(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString312(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString313(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString314(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString315(),
            },

            [ResourceStrings.GetString316()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString311(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString312(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString313(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString314(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString315(),
            },

            [ResourceStrings.GetString317()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString318(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString318(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString318(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString318(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString318()
            },

            [ResourceStrings.GetString319()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString320(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString321(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString322(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString323(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString324()
            },

            [ResourceStrings.GetString325()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString326(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString327(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString328(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString329(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString330()
            },

            [ResourceStrings.GetString048()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString331(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString332(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString333(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString334(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString335(),
            },

            [ResourceStrings.GetString336()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString337(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString338(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString339(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString340(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString341(),
            },

            [ResourceStrings.GetString342()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString343(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString344(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString345(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString346(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString347(),
            },
        };

        /// <summary>
        /// Holds three entries, GetString348(), GetString354() and GetString360(), each with five
        /// separate text calls, and none of these keys or texts appears in another table here. The
        /// readonly modifier fixes only the field reference, so code holding the dictionary can
        /// still add, remove or replace entries, and GetLocalizedText sees such a change on its
        /// next call. Worked case: key GetString354() with the language set to GetString262()
        /// returns GetString357().
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> LocalizedTableTwo = new()
        {
            [ResourceStrings.GetString348()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString349(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString350(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString351(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString352(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString353(),
            },

            [ResourceStrings.GetString354()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString355(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString356(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString357(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString358(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString359(),
            },

            [ResourceStrings.GetString360()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString361(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString362(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString363(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString364(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString365(),
            },
        };

        /// <summary>
        /// GetString372() and GetString378() are also keys in OptionsTexts, with partly
        /// different texts. For GetString372(), the GetString257(), GetString262() and
        /// GetString264() values here are GetString374() to GetString376(); there they are
        /// GetString448() to GetString450(). The GetString384() entry repeats the texts of
        /// GetString310() in MessageTexts. In entries such as GetString057() and
        /// GetString420(), two or three languages share one text call, so changing that resource
        /// text changes all of them.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> MainWindowTexts = new()
        {
            [ResourceStrings.GetString366()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString367(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString368(), 
                [ResourceStrings.GetString262()] = ResourceStrings.GetString369(), 
                [ResourceStrings.GetString264()] = ResourceStrings.GetString370(), 
                [ResourceStrings.GetString266()] = ResourceStrings.GetString371(), 
            },

            [ResourceStrings.GetString372()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString373(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString374(), 
                [ResourceStrings.GetString262()] = ResourceStrings.GetString375(), 
                [ResourceStrings.GetString264()] = ResourceStrings.GetString376(), 
                [ResourceStrings.GetString266()] = ResourceStrings.GetString377(), 
            },

            [ResourceStrings.GetString378()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString379(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString380(), 
                [ResourceStrings.GetString262()] = ResourceStrings.GetString381(), 
                [ResourceStrings.GetString264()] = ResourceStrings.GetString382(), 
                [ResourceStrings.GetString266()] = ResourceStrings.GetString383(), 
            },

            [ResourceStrings.GetString384()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString311(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString312(), 
                [ResourceStrings.GetString262()] = ResourceStrings.GetString313(), 
                [ResourceStrings.GetString264()] = ResourceStrings.GetString314(), 
                [ResourceStrings.GetString266()] = ResourceStrings.GetString315(),
            },

            [ResourceStrings.GetString057()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString385(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString385(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString386(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString387(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString388(),
            },

            [ResourceStrings.GetString059()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString389(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString389(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString390(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString391(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString392(),
            },

            [ResourceStrings.GetString058()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString393(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString393(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString393(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString394(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString395(),
            },

            [ResourceStrings.GetString396()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString397(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString398(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString399(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString400(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString401(),
            },

            [ResourceStrings.GetString402()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString403(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString404(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString405(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString406(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString407(),
            },

            [ResourceStrings.GetString408()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString409(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString410(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString411(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString412(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString413(),
            },

            [ResourceStrings.GetString414()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString415(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString416(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString417(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString418(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString419(),
            },

            [ResourceStrings.GetString420()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString421(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString421(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString421(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString422(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString423(),
            },

            [ResourceStrings.GetString424()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString425(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString426(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString427(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString428(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString429(),
            },
        };

        /// <summary>
        /// GetString043() here carries GetString498() for GetString266(). AccountFormTexts,
        /// LocalizedTableSix and AntilagEmerShowTexts carry GetString505() for the same key, and
        /// AntilagMatrixTexts carries GetString687() and GetString688() for the last two
        /// languages. Texts for a shared key are kept per table and must be edited in each one.
        /// GetString480(), GetString487() and GetString492() give one text in every language.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> OptionsTexts = new()
        {
            [ResourceStrings.GetString430()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString431(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString432(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString433(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString434(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString435(),
            },
            
            [ResourceStrings.GetString436()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString437(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString438(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString439(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString440(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString441(),
            },
            
            [ResourceStrings.GetString442()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString443(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString444(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString445(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString446(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString447(),
            },
            
            [ResourceStrings.GetString372()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString373(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString448(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString449(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString450(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString377(),
            },
            
            [ResourceStrings.GetString451()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString452(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString453(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString454(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString455(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString456(),
            },
            
            [ResourceStrings.GetString044()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString457(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString458(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString459(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString460(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString461(),
            },
            
            [ResourceStrings.GetString462()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString463(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString464(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString465(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString466(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString467(),
            },
            
            [ResourceStrings.GetString468()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString469(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString470(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString471(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString472(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString473(),
            },
            
            [ResourceStrings.GetString474()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString475(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString476(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString477(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString478(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString479(),
            },
            
            [ResourceStrings.GetString480()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString481(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString481(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString481(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString481(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString481(),
            },
            
            [ResourceStrings.GetString378()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString482(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString483(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString484(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString485(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString486(),
            },
            
            [ResourceStrings.GetString487()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString488(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString488(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString488(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString488(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString488(),
            },
            
            [ResourceStrings.GetString489()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString066(),
                [ResourceStrings.GetString257()] = ResourceStrings.GetString066(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString066(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString490(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString491(),
            },
            
            [ResourceStrings.GetString492()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString493(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString493(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString493(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString493(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString493(),
            },
            
            [ResourceStrings.GetString043()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString497(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString498(),
            }
        };


        /// <summary>
        /// GetString044() here maps all five languages to GetString506(). The GetString044()
        /// entries in OptionsTexts, LocalizedTableSix, AntilagMatrixTexts and AntilagEmerShowTexts
        /// carry GetString457() to GetString461() instead. The GetString037() entry reuses the
        /// first three texts of GetString378() in MainWindowTexts, with its own last two.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> AccountFormTexts = new()
        { 
            [ResourceStrings.GetString037()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString379(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString380(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString381(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString499(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString500(),
            },
            
            [ResourceStrings.GetString038()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString501(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString134(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString502(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString503(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString504(),
            },
            
            [ResourceStrings.GetString043()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString497(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString505(),
            },
            
            [ResourceStrings.GetString044()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString506(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString506(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString506(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString506(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString506(),
            },
        };


        /// <summary>
        /// Several entries are written out again in AntilagEmerShowTexts with the same calls. These
        /// are the first six, from GetString043() to GetString523(), and GetString562(),
        /// GetString580(), GetString583(), GetString600(), GetString603(), GetString607() and
        /// GetString613(). An edit to one copy does not reach the other. GetString619() holds the
        /// same five texts as GetString043().
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> LocalizedTableSix = new()
        {
            [ResourceStrings.GetString043()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString497(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString505(),
            },
            
            [ResourceStrings.GetString044()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString457(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString458(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString459(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString460(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString461(),
            },
            
            [ResourceStrings.GetString507()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString508(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString509(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString510(),
            },
            
            [ResourceStrings.GetString511()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString512(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString513(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString514(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString515(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString516(),
            },
            
            [ResourceStrings.GetString517()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString518(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString519(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString520(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString521(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString522(),
            },
            
            [ResourceStrings.GetString523()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString524(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString524(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString525(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString526(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString527(),
            },
            
            [ResourceStrings.GetString528()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString529(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString530(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString531(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString532(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString533(),
            },
            
            [ResourceStrings.GetString534()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString535(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString536(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString537(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString538(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString461(),
            },
            
            [ResourceStrings.GetString539()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString540(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString541(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString542(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString543(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString544(),
            },
            
            [ResourceStrings.GetString545()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString546(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString547(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString548(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString549(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString550(),
            },
            
            [ResourceStrings.GetString551()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString552(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString553(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString554(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString555(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString556(),
            },
            
            [ResourceStrings.GetString557()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString558(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString559(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString560(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString561(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString556(),
            },
            
            [ResourceStrings.GetString562()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString563(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString564(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString565(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString566(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString567(),
            },
            
            [ResourceStrings.GetString568()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString569(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString570(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString571(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString572(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString573(),
            },
            
            [ResourceStrings.GetString574()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString575(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString576(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString577(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString578(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString579(),
            },
            
            [ResourceStrings.GetString580()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString070(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString581(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString582(),
            },
            
            [ResourceStrings.GetString583()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString584(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString071(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString585(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString586(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString587(),
            },
            
            [ResourceStrings.GetString588()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString589(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString590(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString591(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString592(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString593(),
            },
            
            [ResourceStrings.GetString594()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString595(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString596(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString597(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString598(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString599(),
            },
            
            [ResourceStrings.GetString600()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString068(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString601(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString602(),
            },
            
            [ResourceStrings.GetString603()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString069(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString605(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString606(),
            },
            
            [ResourceStrings.GetString607()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString608(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString609(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString610(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString611(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString612(),
            },
            
            [ResourceStrings.GetString613()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString614(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString615(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString616(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString617(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString618(),
            },
            
            [ResourceStrings.GetString619()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString497(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString505(),
            },
        };

        /// <summary>
        /// Some keys also found in LocalizedTableSix differ here. GetString603() uses
        /// GetString604() for GetString259() and GetString679() for GetString266(). GetString043()
        /// uses GetString687() and GetString688() for the last two languages. GetString680()
        /// carries the same texts as GetString507() in LocalizedTableSix and AntilagEmerShowTexts.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> AntilagMatrixTexts = new()
        {
            [ResourceStrings.GetString620()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString621(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString622(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString623(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString624(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString625(),
            },
            
            [ResourceStrings.GetString626()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString627(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString628(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString629(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString630(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString631(),
            },
            
            [ResourceStrings.GetString632()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString633(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString634(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString635(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString636(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString637(),
            },
            
            [ResourceStrings.GetString638()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString639(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString640(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString641(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString642(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString643(),
            },
            
            [ResourceStrings.GetString644()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString645(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString646(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString647(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString648(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString649(),
            },
            
            [ResourceStrings.GetString650()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString651(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString652(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString653(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString654(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString655(),
            },
            
            [ResourceStrings.GetString656()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString657(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString658(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString659(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString660(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString661(),
            },
            
            [ResourceStrings.GetString662()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString663(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString159(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString664(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString665(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString666(),
            },
            
            [ResourceStrings.GetString667()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString668(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString669(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString670(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString671(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString672(),
            },
            
            [ResourceStrings.GetString673()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString674(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString675(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString676(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString677(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString678(),
            },
            
            [ResourceStrings.GetString600()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString068(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString601(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString602(),
            },
            
            [ResourceStrings.GetString603()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString604(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString605(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString679(),
            },
            
            [ResourceStrings.GetString580()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString070(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString581(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString582(),
            },
            
            [ResourceStrings.GetString583()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString584(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString071(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString585(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString586(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString587(),
            },
            
            [ResourceStrings.GetString044()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString457(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString458(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString459(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString460(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString461(),
            },
            
            [ResourceStrings.GetString680()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString508(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString509(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString510(),
            },
            
            [ResourceStrings.GetString528()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString529(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString530(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString531(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString532(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString533(),
            },
            
            [ResourceStrings.GetString511()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString512(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString513(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString514(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString515(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString516(),
            },
            
            [ResourceStrings.GetString681()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString682(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString683(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString684(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString685(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString686(),
            },
            
            [ResourceStrings.GetString043()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString687(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString688(),
            }
        };
        
        /// <summary>
        /// Of its sixteen entries, the last three, GetString689(), GetString695() and
        /// GetString699(), appear in no other table. The remaining thirteen give the same text
        /// whether this table or LocalizedTableSix is passed. GetString695() maps the first three
        /// languages to GetString696(), GetString264() to GetString697() and GetString266() to
        /// GetString698(). Worked case: GetLocalizedText with key GetString689() returns
        /// GetString690() to GetString694() from this table, depending on the language, but
        /// string.Empty when LocalizedTableSix is passed instead, because the key is missing there.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> AntilagEmerShowTexts = new()
        {
            [ResourceStrings.GetString043()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString494(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString495(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString496(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString497(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString505(),
            },
            
            [ResourceStrings.GetString044()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString457(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString458(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString459(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString460(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString461(),
            },
            
            [ResourceStrings.GetString507()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString508(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString508(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString509(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString510(),
            },
            
            [ResourceStrings.GetString511()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString512(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString513(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString514(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString515(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString516(),
            },
            
            [ResourceStrings.GetString517()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString518(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString519(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString520(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString521(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString522(),
            },
            
            [ResourceStrings.GetString523()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString524(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString524(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString525(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString526(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString527(),
            },
            
            [ResourceStrings.GetString562()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString563(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString564(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString565(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString566(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString567(),
            },
            
            [ResourceStrings.GetString580()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString070(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString070(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString581(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString582(),
            },
            
            [ResourceStrings.GetString583()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString584(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString071(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString585(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString586(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString587(),
            },
            
            [ResourceStrings.GetString600()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString068(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString068(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString601(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString602(),
            },
            
            [ResourceStrings.GetString603()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString069(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString604(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString605(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString606(),
            },
            
            [ResourceStrings.GetString607()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString608(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString609(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString610(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString611(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString612(),
            },
            
            [ResourceStrings.GetString613()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString614(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString615(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString616(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString617(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString618(),
            },
            
            [ResourceStrings.GetString689()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString690(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString691(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString692(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString693(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString694(),
            },
            
            [ResourceStrings.GetString695()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString696(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString696(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString696(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString697(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString698(),
            },
            
            [ResourceStrings.GetString699()] = new()
            {
                [ResourceStrings.GetString259()] = ResourceStrings.GetString700(), 
                [ResourceStrings.GetString257()] = ResourceStrings.GetString701(),
                [ResourceStrings.GetString262()] = ResourceStrings.GetString702(),
                [ResourceStrings.GetString264()] = ResourceStrings.GetString703(),
                [ResourceStrings.GetString266()] = ResourceStrings.GetString704(),
            },
        };

        /// <summary>
        /// Looks up one entry in the given table and returns its text in the current language. When
        /// the entry has no text for that language, it returns the text stored under the
        /// GetString257() language key. It returns string.Empty when the table is null, the key is
        /// null or whitespace, the key is not in the table, or the entry has neither language. Each
        /// table is searched on its own, and the same key can map to different texts in different
        /// tables. For example, GetString603() under GetString259() gives GetString069() in
        /// LocalizedTableSix and AntilagEmerShowTexts but GetString604() in AntilagMatrixTexts, so
        /// the table passed in decides the text. Worked case: table OptionsTexts, key
        /// GetString489(). With the language set to GetString264() the result is GetString490().
        /// With AppState.CultureInfoLang null the result is GetString066(), the value stored under
        /// GetString257().
        /// </summary>
        public static string GetLocalizedText(Dictionary<string, Dictionary<string, string>> table, string key)
        {
            // Checking first stops TryGetValue from throwing ArgumentNullException on a null key
            // and stops a NullReferenceException on a null table. Blank and whitespace-only keys
            // are refused as well, even though a dictionary would accept them as keys.
            if (table == null || string.IsNullOrWhiteSpace(key))
            {
                // The same empty result is returned for a bad argument and for a missing key, so a
                // caller cannot tell these cases apart from the return value alone.
                return string.Empty;
            }

            // Matching uses the comparer of the table passed in. For the tables in this class that
            // is ordinal and case-sensitive, so the key must equal the resource string exactly,
            // with the same case and no extra spaces.
            if (!table.TryGetValue(key, out var translations))
            {
                // No other table is consulted. GetString699(), which exists only in
                // AntilagEmerShowTexts, returns string.Empty when OptionsTexts is passed, even
                // though the key is defined elsewhere in this class.
                return string.Empty;
            }

            // The language is read again on every call, and nothing is cached, so a change to
            // AppState.CultureInfoLang takes effect at the next lookup. Only null selects
            // GetString257() here. Any other value, including whitespace, is used as the key as it
            // stands, and a value that no entry lists is handled by the fallback below.
            var language = AppState.CultureInfoLang ?? ResourceStrings.GetString257();

            // A key mapped to a null inner dictionary would make this call throw a
            // NullReferenceException; no entry in this class's tables is null. An exact match
            // returns at once, so the fallback runs only for a language the entry does not list.
            // Worked case: language GetString266() and key GetString043() give GetString498() from
            // OptionsTexts but GetString505() from AccountFormTexts.
            if (translations.TryGetValue(language, out var text))
            {
                // The stored text is returned as it stands, with no trimming or formatting. For
                // GetString317() in MessageTexts this is GetString318() whichever of the five
                // listed languages is set.
                return text;
            }

            // This lookup uses the same GetString257() call as the null default above. When
            // CultureInfoLang is null, the first lookup has already tried this key, so this step
            // only helps a non-null language that the entry lacks. Worked case: an unlisted
            // language with key GetString057() in MainWindowTexts returns GetString385(), which is
            // also that entry's GetString259() text.
            if (translations.TryGetValue(ResourceStrings.GetString257(), out var fallback))
            {
                // Every entry in this class's tables lists GetString257(), so for these tables an
                // unlisted language on an existing key always ends here and never at the empty
                // result below.
                return fallback;
            }

            // Reached only for a dictionary from elsewhere, or an entry changed at runtime, that
            // holds neither the current language nor GetString257().
            return string.Empty;
        }
    }
}
