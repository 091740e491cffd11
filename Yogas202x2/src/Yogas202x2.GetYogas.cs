/*
 * Runs a long, fixed sequence of yoga checks against chart data read through Basics and collects
 * every check that reports Found into one list. Each check takes no arguments and builds a fresh
 * Yoga holding a Condition text, an Identifier and a Found flag; GetYogas reads only Found and
 * appends the whole object. The checks shown here walk planets in enum order, test each one's sign
 * motion or house, and mostly stop at the first planet that breaks the rule. Two groups, the
 * Sanyas variants and the NeechaBhanga pair, are chained so that a later variant runs only when
 * the earlier one failed. The checks shown here only read through Basics, so the call order
 * decides where each result sits in the returned list.
 */
using System.Collections.Generic;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// Builds and returns a new list on each call. When nothing matches, the list is empty, not
        /// null. Entries follow the call order below, so moving a call moves its result in the
        /// list. Every check is called once except where the Sanyas and NeechaBhanga chains skip
        /// later variants.
        /// </summary>
        public List<Yoga> GetYogas()
        {
            // This default value is never read: yoga is reassigned from a check before each Found
            // test, and the same variable is reused for every check.
            Yoga yoga = default(Yoga);
            List<Yoga> yogaList = new List<Yoga>();

            // Rajju, Musal and Nal are each evaluated on their own, with no chaining. Whichever of
            // them the sign motions satisfy is added.
            yoga = Rajju();
            // Only results with Found set are kept. A Yoga whose Found is false is dropped when
            // yoga is overwritten, so callers never see a not-found entry in the list.
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Musal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Nal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            // Kamal needs every planet from Sun to Ketu in a kendra, while Vapi needs none of them
            // there. Once that range holds at least one planet, the two cannot both be added.
            yoga = Kamal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vapi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // The house-range checks from Nauka to Chaap run independently and can overlap. With
            // House values rising by house number, planets all in houses 4 to 7 satisfy both Nauka
            // and Koota, so both are added.
            yoga = Nauka();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Koota();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chatra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chaap();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Damini and Paash both count distinct occupied houses, but need exactly six and
            // exactly five. For one set of placements, at most one of those two is added.
            yoga = Veena();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Damini();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Paash();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kedar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shoola();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chatussagar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Lagnadi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Adhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Budhaditya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chandramangalakirti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = KendraTrikonaYoga();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Saraswati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // KemadrumaBhanga is called whatever Kemadruma returned. Unlike the NeechaBhanga pair
            // below, both can appear in the list together.
            yoga = Kemadruma();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = KemadrumaBhanga();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Both the male and the female variant are called for every chart. Nothing in this
            // method picks one of them, so each that reports Found is added.
            yoga = MahabhagyaMale();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = MahabhagyaFemale();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhadra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Malavya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ruchaka();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shasha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Hansa();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gajakesari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mala();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Sarpa();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            yoga = Digbala();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dheergayu();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhagyawan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dridha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = LaxmiPrapti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chaturmukh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Hari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Hara();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Brahma2 runs even when Brahma was found, so the list can hold both entries. The
            // Sanyas chain further down works the other way.
            yoga = Brahma();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Brahma2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chakra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chandra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Trilochan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Nagendra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Padam();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rishi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // DhanVriddhi is a separate call from Dhanvruddhi further down. Each adds its own
            // entry when found.
            yoga = DhanVriddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vallaki();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shukra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Pitta();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Karna2 and Karna3 are independent calls, so either, both or neither may be added.
            yoga = Karna2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Karna3();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = KanthaRog();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // VideshYatra1, VideshYatra2 and the later VideshYatra are three separate calls. Each
            // adds its own entry, so one chart can produce several of them.
            yoga = VideshYatra1();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VideshYatra2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // KalatraMoolaDhana and the later Kaltramool are distinct methods, and each is called
            // once.
            yoga = KalatraMoolaDhana();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = RajyaMoolaDhana();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = UttamGraha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Kalsarpa is independent of Sarpa above and of ElakhyaSarp and Sarpdansh below. None
            // of these calls looks at another's result.
            yoga = Kalsarpa();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Kusuma2 runs whatever Kusuma returned, so both may appear.
            yoga = Kusuma();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kusuma2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Adham();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Veshi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vashi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ubhaychari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Sunapha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Anapha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Durdhara();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shakat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Amla();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gouri();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Kahal and Kahal2 are evaluated independently, and each is added if found.
            yoga = Kahal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kahal2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Lakshmi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Sharda();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kalanidhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chamar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Matsya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Bheri/Bheri2 and Koorma/Koorma2 are plain pairs, not fall-through chains. A chart
            // matching both variants of a pair gets two entries.
            yoga = Bheri();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bheri2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Koorma();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Koorma2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Khadag();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mridanga();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shankha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Sanyas, Sanyas2 and Sanyas3 form a fall-through chain. A later variant is called
            // only when every earlier one reported not found, so at most one Sanyas entry is
            // added, and it is the first variant in this order that matches. For example, if
            // Sanyas fails and Sanyas2 and Sanyas3 would both match, only Sanyas2 is added and
            // Sanyas3 is never called.
            yoga = Sanyas();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            else
            {
                // Reached only when Sanyas was not found. Assigning here discards the failed
                // Sanyas result.
                yoga = Sanyas2();
                if (yoga.Found)
                {
                    yogaList.Add(yoga);
                }
                else
                {
                    // Reached only when Sanyas and Sanyas2 both failed. If this also fails, no
                    // Sanyas entry is added at all.
                    yoga = Sanyas3();
                    if (yoga.Found)
                    {
                        yogaList.Add(yoga);
                    }
                }
            }

            yoga = Harsha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Saral();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vimal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rajlakshan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Parvat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Chapa is a separate method from Chaap above and from Chap and Chhap below. Each of
            // the four is called once and adds its own entry.
            yoga = Chapa();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Parijat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gaja();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shiv();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Indra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ravi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vigyan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Samudra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gada();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vihag();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vajra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Yava();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shrangatak();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Hal, Hal1 and Hal2 are all called unconditionally, so any combination of the three
            // can be added.
            yoga = Hal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Hal1();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Hal2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Yoop();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shakti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dand();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            // Koot is a distinct call from Koota near the top of the sequence.
            yoga = Koot();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chap();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // The four Ardhchandra variants are independent calls and are not chained. A chart can
            // yield up to four Ardhchandra entries.
            yoga = Ardhchandra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ardhchandra2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ardhchandra3();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ardhchandra4();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Yug();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            //GEOMETRICAL 
            yoga = Gol();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vikrami();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shrinath();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Budhkendri();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Jay();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Pandit2 runs even when Pandit was found.
            yoga = Pandit();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Pandit2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Khang();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            //Bhanga
            yoga = NeechaBhanga();
            // NeechaBhanga2 is consulted only when NeechaBhanga fails, so at most one of the pair
            // is added. If both would match, only the first appears.
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            else
            {
                // Runs only on the not-found path of NeechaBhanga. Its result replaces the
                // discarded NeechaBhanga result.
                yoga = NeechaBhanga2();
                if (yoga.Found)
                {
                    yogaList.Add(yoga);
                }
            }



            // Patityag and Patnityag are separate checks, and each is added on its own result.
            yoga = Patityag();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Patnityag();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = PatniMrityu();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gou();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kulvardhan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Putrabhav();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mook();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Vayu, Vayu2 and Vayu3 are each called regardless of the others.
            yoga = Vayu();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vayu2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vayu3();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rashtrapati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Navesh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Abhinaya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kavya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhagwati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mukut();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rinn();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Karak();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Marutveg();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Dheergayu2 is independent of Dheergayu earlier in the sequence.
            yoga = Dheergayu2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Nothing here suppresses the Alpayu entries when Dheergayu or Amitayu entries were
            // found. Each check decides alone, so the list can contain both kinds.
            yoga = Alpayu();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Alpayu2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Pret and Pret2 are called independently.
            yoga = Pret();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Pret2();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = AkhandSobhagyaShali();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Bhagyawaan is a separate method from Bhagyawan called earlier. Both run, and each
            // adds its own entry when found.
            yoga = Bhagyawaan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vyaghrahanta();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Lakshmiprapti is a separate method from LaxmiPrapti called earlier, and also from
            // Lakshmi. All three are called.
            yoga = Lakshmiprapti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Parschsagar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gandharv();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kleeb();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = DattakPutra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Amitayu();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Muni();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kshaya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Sarpdansh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Anshavtar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shatruvruddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Aksmatdhan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dhanvruddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = ShriMahalakshmi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Duryoga();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shwan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vish();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = KarnRoga();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Unmad();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kalah();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = NetraRog();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VideshYatra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Jalodar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kaltramool();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = PitramoolDhana();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dhanadhipati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Nirdhan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dhanbadha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ringrasta();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = PaitrakSampattiHani();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vahansukh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bahuvahan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = YashParakramKirti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vishwapalak();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vasarmati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Lagnadhipati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Samrat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhaskar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vasudhapati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Yamininath();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vikram();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Indira();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Pushkal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Shoorvir();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rajrajeshwar();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Kirtibhang and Apakirti run independently of the fame-related checks before them.
            // Those earlier entries stay in the list whatever these return.
            yoga = Kirtibhang();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Apakirti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // The malika checks here and further down are plain independent calls.
            yoga = Lagnamalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dhanmalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vikrammalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Moorakh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rajmanya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = AnantKirti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = PrithviPalak();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bandhupujya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Randhramalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Karmmalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vyaymalika();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Devendra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = BahuSantati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Suputra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Suputra and Kuputra are both evaluated, so nothing stops both from being added.
            yoga = Kuputra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = AlpSantati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Aputra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vidyabadha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Vidyabhang runs whatever Vidyabadha returned.
            yoga = Vidyabhang();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kirtiputra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = SheeghraSantan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vilambsantan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Buddhiman();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Buddhichaturya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VanshVicched();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = ElakhyaSarp();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Yamal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Angarbha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = ChanchalBuddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VismitBuddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mandbuddhi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = SmaranShaktiNash();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VyakaranGyata();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VivahVilamb();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vyabhichari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bahubharya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Kubharya and Subharya are independent calls, and each is added on its own Found.
            yoga = Kubharya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Subharya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Satkalatra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Premvivah();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Paramparagat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Antarjateeya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = VideshVivah();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = SabhaMadhyaMook();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kavi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhavishyavakta();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Daivagya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kevalkanya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Eksathdopatni();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Matrutyakta();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vanchnachorbheti();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Veer();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Nrip();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Mahendra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Surpati();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Dev();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rudra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Paravat();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Devansh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Divya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Rashmi();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Tadit();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kailash();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Arvind();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Brahmand();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Rajbhang does not remove entries already added by earlier checks. It only adds its
            // own entry when found.
            yoga = Rajbhang();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Reka();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Preshya();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Daridra();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Bhikchuk();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }
            yoga = Angheen();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Koobad();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ekpaad();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Jada();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Netranash();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Andh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Grahan();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chandal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Gal();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vran();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Chhap();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Shubhakartari and Papakartari are both evaluated. Their results are not compared
            // with each other here.
            yoga = Shubhakartari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Papakartari();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Shubh and Ashubh are separate, unchained checks.
            yoga = Shubh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Ashubh();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Durdhrash();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Vidyut();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Budha();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            yoga = Kotish();
            if (yoga.Found)
            {
                yogaList.Add(yoga);
            }

            // Returns the same list instance that was filled above, with results in call order.
            return yogaList;
        }

        /// <summary>
        /// Starts with f set to true and clears it at the first point whose sign motion is not
        /// Moveable. The loop begins at PlanetEnu.Ascendant, so the ascendant is tested along with
        /// every enum value up to Ketu.
        /// </summary>
        public Yoga Rajju()
        {
            // Assumed found until a counterexample appears. An empty loop range would leave it
            // true.
            bool f = true;

            // p++ steps through the underlying integer values of PlanetEnu. Which points are
            // tested therefore depends on how the enum orders its members between Ascendant and
            // Ketu.
            for (PlanetEnu p = PlanetEnu.Ascendant; p <= PlanetEnu.Ketu; p++)
            {
                if (Basics.GetPlanetSignMotion(p) != SignMotion.Moveable)
                {
                    f = false;
                    // Once one point fails, the answer is fixed, so the remaining points are not
                    // queried.
                    break;
                }
            }

            // Only Found depends on the chart. Condition and Identifier are fixed text for this
            // yoga.
            return new Yoga() { Condition = "All the planets are in moveable sign", Found = f, Identifier = "RAJJU" };
        }

        /// <summary>
        /// Same scan as Rajju, but requires SignMotion.Fixed for every point from Ascendant to
        /// Ketu. A single point with any other motion makes Found false.
        /// </summary>
        public Yoga Musal()
        {
            bool f = true;

            for (PlanetEnu p = PlanetEnu.Ascendant; p <= PlanetEnu.Ketu; p++)
            {
                if (Basics.GetPlanetSignMotion(p) != SignMotion.Fixed)
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All the planets are in fixed sign", Found = f, Identifier = "MUSAL" };
        }

        /// <summary>
        /// Same scan, requiring SignMotion.Dual. It first takes the point's sign with GetPlanetSign
        /// and then asks for that sign's motion, whereas Rajju and Musal call GetPlanetSignMotion
        /// directly.
        /// </summary>
        public Yoga Nal()
        {
            bool f = true;

            for (PlanetEnu p = PlanetEnu.Ascendant; p <= PlanetEnu.Ketu; p++)
            {
                if (Basics.GetSignMotion(Basics.GetPlanetSign(p)) != SignMotion.Dual)
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All the planets are in dual sign", Found = f, Identifier = "NAL" };
        }

        /// <summary>
        /// Requires every planet from Sun to Ketu to satisfy IsPlanetInKendra. One planet outside a
        /// kendra ends the scan with Found false. For example, if every planet but Ketu is in a
        /// kendra, the loop reaches Ketu and then clears f.
        /// </summary>
        public Yoga Kamal()
        {
            bool f = true;

            //excluding lagna
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                if (!Basics.IsPlanetInKendra(p))
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All the planets are in Kendra sign", Found = f, Identifier = "KAMAL" };
        }

        /// <summary>
        /// Inverse of Kamal's test: the first planet found in a kendra clears f. Found is true only
        /// when every planet from Sun to Ketu lies outside the kendras.
        /// </summary>
        public Yoga Vapi()
        {
            bool f = true;

            //Excluding lagna
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                if (Basics.IsPlanetInKendra(p))
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "No planets are in the kendra sign", Found = f, Identifier = "VAPI" };
        }

        /// <summary>
        /// Any planet whose house compares greater than House.Seventh fails. Houses up to and
        /// including the seventh pass, so a planet in the seventh is accepted and one in the eighth
        /// stops the scan.
        /// </summary>
        public Yoga Nauka()
        {
            bool f = true;
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                // The comparison uses the underlying House values, so it selects houses after the
                // seventh only as far as House declares its members in house order.
                if (Basics.GetPlanetHouse(p) > House.Seventh)
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All planets placed between ascendant to seventh house", Found = f, Identifier = "NAUKA" };
        }

        /// <summary>
        /// Accepts a planet only when its house lies from House.Fourth to House.Tenth inclusive. A
        /// planet in the fourth or tenth passes, while one in the third or eleventh clears f.
        /// </summary>
        public Yoga Koota()
        {
            bool f = true;
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                // GetPlanetHouse is called twice per planet here, once for each bound. Either
                // comparison failing is enough to reject.
                if (Basics.GetPlanetHouse(p) < House.Fourth || Basics.GetPlanetHouse(p) > House.Tenth)
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All planets placed between 4th to 10th house", Found = f, Identifier = "KOOTA" };
        }

        /// <summary>
        /// The range wraps past the twelfth house. Houses 7 to 12 pass through the numeric test,
        /// and House.First is let through explicitly. So a planet in house 1 passes, but a planet in
        /// house 6 fails.
        /// </summary>
        public Yoga Chatra()
        {
            bool f = true;
            // Only Sun through Ketu are tested here. The ascendant itself is not placed in any
            // house for this check.
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                // House.First is compared by enum value, not by number, so this exemption holds
                // whatever integer House.First maps to.
                if (Basics.GetPlanetHouse(p) < House.Seventh && Basics.GetPlanetHouse(p) != House.First)
                {
                    // For example, planets in houses 7, 9, 12 and 1 keep f true, while a planet in
                    // house 3 clears it and stops the loop.
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All planets placed between 7th to 1st house", Found = f, Identifier = "CHATRA" };
        }

        /// <summary>
        /// Rejects only houses strictly between Fourth and Tenth, so the accepted band wraps round:
        /// houses 10, 11, 12, 1, 2, 3 and 4 pass, and 5 to 9 fail. Both bounds are exclusive in the
        /// test, which is what lets the fourth and tenth themselves through.
        /// </summary>
        public Yoga Chaap()
        {
            bool f = true;
            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                // A planet in the ninth satisfies both comparisons and clears f. One in the tenth
                // fails the first comparison and is accepted.
                if (Basics.GetPlanetHouse(p) < House.Tenth && Basics.GetPlanetHouse(p) > House.Fourth)
                {
                    f = false;
                    break;
                }
            }

            return new Yoga() { Condition = "All planets placed between 10th to 4th house", Found = f, Identifier = "CHAAP" };
        }

        /// <summary>
        /// Records each planet's house number and fails as soon as a house repeats, so Found means
        /// every planet from Sun to Ketu sits in its own house. For example, Sun in 3 and Moon in 5
        /// are both stored, and a later planet in 3 is caught by Contains and ends the scan.
        /// </summary>
        public Yoga Veena()
        {
            bool f = true;
            // Holds the house numbers seen so far, cast to int so that Contains compares plain
            // integers.
            List<int> houses = new List<int>();

            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                if (houses.Contains((int)Basics.GetPlanetHouse(p)))
                {
                    f = false;
                    break;
                }
                // Added only after the duplicate test, so a planet is never compared with its own
                // entry.
                houses.Add((int)Basics.GetPlanetHouse(p));
            }

            return new Yoga() { Condition = "All 7 planets are in different houses", Found = f, Identifier = "VEENA" };
        }

        /// <summary>
        /// Collects the distinct houses occupied by planets from Sun to Ketu and finds the yoga
        /// only when exactly six distinct houses are used. Unlike Veena, it has no early exit,
        /// because the count is known only after every planet is placed.
        /// </summary>
        public Yoga Damini()
        {
            // Starts false, so only the final count test can set it.
            bool f = false;
            List<int> houses = new List<int>();

            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                // Duplicates are skipped, so houses ends up with one entry per occupied house,
                // however many planets share it.
                if (!houses.Contains((int)Basics.GetPlanetHouse(p)))
                {
                    houses.Add((int)Basics.GetPlanetHouse(p));
                }
            }

            //Unable to implement the condition "along with one other planet" when one planet is in 1st house and lagna is at 6' or 7'.
            if (houses.Count == 6)
            {
                // Reached only for a count of exactly six. Five or fewer, or seven or more,
                // distinct houses leave f false. For example, if the occupied houses are 1 to 6
                // with some of them shared, houses holds six entries and the yoga is found.
                f = true;
            }

            return new Yoga() { Condition = "All 7 planets are in 6 houses", Found = f, Identifier = "DAMINI" };
        }

        /// <summary>
        /// Uses the same distinct-house count as Damini, with five as the target instead of six.
        /// </summary>
        public Yoga Paash()
        {
            // False unless the count below matches. There is no per-planet rule that could clear
            // it early.
            bool f = false;
            List<int> houses = new List<int>();

            for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                if (!houses.Contains((int)Basics.GetPlanetHouse(p)))
                {
                    houses.Add((int)Basics.GetPlanetHouse(p));
                }
            }

            // Exactly five distinct houses are needed. For example, if every planet falls in
            // houses 2, 4, 6, 8 or 10 and all five are used, the count is 5 and f becomes true. A
            // sixth occupied house raises the count to 6, so this check fails and Damini's
            // succeeds.
            if (houses.Count == 5)
            {
                f = true;
            }

            return new Yoga() { Condition = "All 7 planets are in 5 houses", Found = f, Identifier = "PAASH" };
        }

    }

}
