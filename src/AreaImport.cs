/*
 * Builds the fixed catalogue of body areas for the program: eleven top-level ProjectObject areas,
 * most holding a list of sub-areas and a list of bones. Each entry is tied to a scene object by
 * its reference name. LoadAreas creates every entry, and each entry looks up its scene object as
 * it is constructed. It then gives each top-level area a fixe transform found under a second scene
 * name. Both lookups use GameObject.Find, so the scene must be loaded and hold those objects
 * before LoadAreas runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base Unity.
/// Classe para importacao de areas
/// </summary>
public class AreaImport : Singleton<AreaImport>
{

	/// <summary>
	/// Returns a new list on each call, so every caller gets fresh ProjectObject instances rather
	/// than a shared catalogue. The order of the result is fixed, from index 0 (MÃO) to index 10
	/// (CEFÁLICA), and the fixe assignments below depend on that order.
	/// </summary>
	public List<ProjectObject> LoadAreas()
	{
		List<ProjectObject> project = new List<ProjectObject>();

		// These are reused scratch variables. Each region assigns brand-new lists to them before
		// filling, because ProjectObject keeps the list reference it is given. Clearing and
		// refilling one list would also change the areas already added.
		List<ProjectObject> _children;
		List<ProjectObject> _ossos;

		#region mao
		
		_children = new List<ProjectObject>();
		_ossos = new List<ProjectObject>();
		
		// Bones of the region. Every bone and sub-area entry passes null for both lists, which the
		// ProjectObject constructor turns into empty lists, so leaves never carry null
		// collections. The second argument is the exact scene object name GameObject.Find must
		// match.
		_ossos.Add(new ProjectObject("ESCAFOIDE", 					"r_scaph", null, null, 1));
		_ossos.Add(new ProjectObject("SEMILUNAR", 					"r_lunate", null, null, 2));
		_ossos.Add(new ProjectObject("PIRAMIDAL", 					"r_triquet", null, null, 3));
		_ossos.Add(new ProjectObject("PISIFORME", 					"r_pisifrm", null, null, 4));
		_ossos.Add(new ProjectObject("TRAPÉZIO", 					"r_trapezm", null, null, 5));
		_ossos.Add(new ProjectObject("TRAPEZOIDE", 					"r_trapezd", null, null, 6));
		_ossos.Add(new ProjectObject("CAPITATO",         			"r_capit", null, null, 7));
		_ossos.Add(new ProjectObject("HAMATO",         				"r_hamate", null, null, 8));
		_ossos.Add(new ProjectObject("METACARPO",         			"r_metacar1", null, null, 9));
		_ossos.Add(new ProjectObject("FALANGE PROXIMAL",         	"r_hnd_pp1", null, null, 10));
		_ossos.Add(new ProjectObject("FALANGE MÉDIA",         		"r_hnd_mp2", null, null, 11));
		_ossos.Add(new ProjectObject("FALANGE DISTAL",         		"r_hnd_dp1", null, null, 12));
		
		// Sub-areas of the hand. Their count (4) is what the parent's filled setter compares
		// against, so MÃO becomes isFilled once filled is set to 4.
		_children.Add(new ProjectObject("DIGITAL", "rapend_mao_digital_d", null, null, 13));
		_children.Add(new ProjectObject("METACARPAL", "rapend_mao_metacarpal_d", null, null, 14));
		_children.Add(new ProjectObject("PALMAR", "rapend_mao_palmar_d", null, null, 15));
		_children.Add(new ProjectObject("POLEGAR", "rapend_mao_polegar_d", null, null, 16));
		
		// The parent is built after its two lists and takes the largest id of its block (17, after
		// 1 to 16), a pattern every grouped area below repeats. No id value repeats anywhere in
		// this method.
		project.Add(new ProjectObject("MÃO", "rapend_mao_d", _children, _ossos, 17));
		// This indexes by position: it is the first Add to project, so it is index 0. The scene
		// name differs from the display name (no accent). GameObject.Find returns null when no
		// active object matches, and .transform then throws, ending LoadAreas.
		project[0].fixe = GameObject.Find("MAO").transform;
		#endregion mao
		
		#region pe
		
		// Here _ossos is replaced before _children, the reverse of the hand region. The order does
		// not matter as long as both are new lists before the PÉ constructor runs.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("METATARSAL",		"r_ft_metac1", null, null, 18));
		_ossos.Add(new ProjectObject("FALANGE PROXIMAL",		"r_ft_pp1", null, null, 19));
		_ossos.Add(new ProjectObject("FALANGE MÉDIA",		"r_ft_mp2", null, null, 20));
		_ossos.Add(new ProjectObject("FALANGE DISTAL",		"r_ft_dp1", null, null, 21));
		_ossos.Add(new ProjectObject("CALCÂNIO",		"r_calcane", null, null, 22));
		_ossos.Add(new ProjectObject("TÁLUS",		"r_talus", null, null, 23));
		_ossos.Add(new ProjectObject("NAVICULAR",		"r_navic", null, null, 24));
		_ossos.Add(new ProjectObject("CUNEIFORME MEDIAL",		"r_medcun", null, null, 25));
		_ossos.Add(new ProjectObject("CUNEIFORME INTERMÉDIO",		"r_intcun", null, null, 26));
		_ossos.Add(new ProjectObject("CUNEIFORME LATERAL",		"r_latcun", null, null, 27));
		_ossos.Add(new ProjectObject("CUBOIDE",		"r_cuboid", null, null, 28));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("CALCÂNEA", "rapend_pe_calcanea_d", null, null, 29));
		_children.Add(new ProjectObject("DIGITAL", "rapend_pe_digital_d", null, null, 30));
		_children.Add(new ProjectObject("HÁLUX", "rapend_pe_halux_d", null, null, 31));
		_children.Add(new ProjectObject("METATARSAL", "rapend_pe_metatarsal_d", null, null, 32));
		_children.Add(new ProjectObject("PLANTAR", "rapend_pe_plantar_d", null, null, 33));
		_children.Add(new ProjectObject("TARSAL", "rapend_pe_tarsal_d", null, null, 34));
		
		// PÉ has six sub-areas, so its isFilled needs filled set to 6. It lands at index 1,
		// matching the next line.
		project.Add(new ProjectObject("PÉ", "rapend_pe_d", _children, _ossos, 35));
		project[1].fixe = GameObject.Find("PE").transform;
		#endregion pe
		
		#region membro superior
		// Reference names here use an l_ prefix and an _e suffix, so the scene must contain
		// objects with exactly these names.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("ÚMERO",		"l_humerus", null, null, 36));
		_ossos.Add(new ProjectObject("RADIO",		"l_radius", null, null, 37));
		_ossos.Add(new ProjectObject("ULNA",		"l_ulna", null, null, 38));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("ACROMIAL",		"rapend_ms_acromial_e", null, null, 39));
		_children.Add(new ProjectObject("ANTEBRAQUIAL",	"rapend_ms_antebraquial_e", null, null, 40));
		_children.Add(new ProjectObject("ANTECUBITAL",	"rapend_ms_antecubital_e", null, null, 41));
		_children.Add(new ProjectObject("BRAQUIAL",	"rapend_ms_braquial_e", null, null, 42));
		_children.Add(new ProjectObject("CARPAL",	"rapend_ms_carpal_e", null, null, 43));
		_children.Add(new ProjectObject("OLECRANIANA",	"rapend_ms_olecraniana_e", null, null, 44));
		
		// Index 2. Its fixe is looked up under the display name itself, which has no accent to
		// drop.
		project.Add(new ProjectObject("MEMBRO SUPERIOR", "rapend_membrosup_e", _children, _ossos, 45));
		project[2].fixe = GameObject.Find("MEMBRO SUPERIOR").transform;
		#endregion membro superior

		#region membro inferior
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("FÊMUR",	"r_femur", null, null, 46));
		_ossos.Add(new ProjectObject("PATELA",	"r_patella", null, null, 47));
		_ossos.Add(new ProjectObject("TÍBIA",	"r_tibia", null, null, 48));
		_ossos.Add(new ProjectObject("FÍBULA",	"r_fibula", null, null, 49));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("CRURAL",	"rapend_mi_crural_d", null, null, 50));
		_children.Add(new ProjectObject("FEMORAL",	"rapend_mi_femoral_d", null, null, 51));
		_children.Add(new ProjectObject("FIBULAR",	"rapend_mi_fibular_d", null, null, 52));
		_children.Add(new ProjectObject("PATELAR",	"rapend_mi_patelar_d", null, null, 53));
		_children.Add(new ProjectObject("POPLITEA",	"rapend_mi_poplitea_d", null, null, 54));
		_children.Add(new ProjectObject("QUADRIL",	"rapend_mi_quadril_d", null, null, 55));
		_children.Add(new ProjectObject("SURAL",	"rapend_mi_sural_d", null, null, 56));
		
		// MEMBRO INFERIOR has seven sub-areas and four bones and sits at index 3.
		project.Add(new ProjectObject("MEMBRO INFERIOR", "rapend_membrosinf_d", _children, _ossos, 57));
		project[3].fixe = GameObject.Find("MEMBRO INFERIOR").transform;
		#endregion membro inferior

		#region abdomen e torax
		// ABDOMINAL has no bones or sub-areas. Both nulls become empty lists, so its
		// subAreas.Count is 0 and setting filled to 0 already marks it isFilled. It is added
		// straight to project at index 4 without touching _children or _ossos.
		project.Add(new ProjectObject("ABDOMINAL",	"raxial_abdominal_umbilical", null, null, 58));
		project[4].fixe = GameObject.Find("ABDOMINAL").transform;
		
		// Twelve rib entries with the _e suffix come first, then three more bones are appended to
		// the same list before TORÁCICA is built.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("COSTELA 1",	"costela_Ie", null, null, 59));
		_ossos.Add(new ProjectObject("COSTELA 2",	"costela_IIe", null, null, 60));
		_ossos.Add(new ProjectObject("COSTELA 3",	"costela_IIIe", null, null, 61));
		_ossos.Add(new ProjectObject("COSTELA 4",	"costela_IVe", null, null, 62));
		_ossos.Add(new ProjectObject("COSTELA 5",	"costela_Ve", null, null, 63));
		_ossos.Add(new ProjectObject("COSTELA 6",	"costela_VIe", null, null, 64));
		_ossos.Add(new ProjectObject("COSTELA 7",	"costela_VIIe", null, null, 65));
		_ossos.Add(new ProjectObject("COSTELA 8",	"costela_VIIIe", null, null, 66));
		_ossos.Add(new ProjectObject("COSTELA 9",	"costela_IXe", null, null, 67));
		_ossos.Add(new ProjectObject("COSTELA 10",	"costela_Xe", null, null, 68));
		_ossos.Add(new ProjectObject("COSTELA 11",	"costela_XIe", null, null, 69));
		_ossos.Add(new ProjectObject("COSTELA 12",	"costela_XIIe", null, null, 70));
		
		// This entry shares the display name COSTELA 1 with id 59 but has its own reference name
		// and id 71, so only reference3d or id tell the two apart.
		_ossos.Add(new ProjectObject("COSTELA 1",	"costela_Id", null, null, 71));
		
		_ossos.Add(new ProjectObject("CLAVICULA",	"r_clavicle", null, null, 72));
		_ossos.Add(new ProjectObject("EXTERNO",		"sternum", null, null, 73));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("AXILAR",	"raxial_toracica_axilar_d", null, null, 74));
		_children.Add(new ProjectObject("EXTERNAL",	"raxial_toracica_external", null, null, 75));
		_children.Add(new ProjectObject("MAMÁRIA",	"raxial_toracica_mamaria_e", null, null, 76));
		
		// TORÁCICA takes index 5 with three sub-areas and fifteen bones (twelve ribs plus three).
		project.Add(new ProjectObject("TORÁCICA", "raxial_toracica", _children, _ossos, 77));
		project[5].fixe = GameObject.Find("TORACICA").transform;
		
		// PÚBICA, like ABDOMINAL, gets two empty lists and takes index 6.
		project.Add(new ProjectObject("PÚBICA",	"raxial_pubica_genital", null, null, 78));
		project[6].fixe = GameObject.Find("PUBICA").transform;
		
		// The pelvic area has one bone and one sub-area, so its isFilled turns true when filled is
		// set to 1.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("OSSO DO QUADRIL",	"l_oscox", null, null, 79));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("INGUINAL",	"raxial_pelvica_inguinal", null, null, 81));
		
		project.Add(new ProjectObject("PÉLVICA", "raxial_pelvica", _children, _ossos, 82));
		project[7].fixe = GameObject.Find("PELVICA").transform;
		
		// The back's bone list mixes lumbar, thoracic, sacrum, coccyx and scapula entries. The
		// order of these Add calls is the order callers see in DORSO.ossos.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("L1",	"vert_l1", null, null, 83));
		_ossos.Add(new ProjectObject("L2",	"vert_l2", null, null, 84));
		_ossos.Add(new ProjectObject("L3",	"vert_l3", null, null, 85));
		_ossos.Add(new ProjectObject("L4",	"vert_l4", null, null, 86));
		_ossos.Add(new ProjectObject("L5",	"vert_l5", null, null, 87));
		
		_ossos.Add(new ProjectObject("T1",	"vert_t1", null, null, 88));
		_ossos.Add(new ProjectObject("T2",	"vert_t2", null, null, 89));
		_ossos.Add(new ProjectObject("T3",	"vert_t3", null, null, 90));
		_ossos.Add(new ProjectObject("T4",	"vert_t4", null, null, 91));
		_ossos.Add(new ProjectObject("T5",	"vert_t5", null, null, 92));
		_ossos.Add(new ProjectObject("T6",	"vert_t6", null, null, 93));
		_ossos.Add(new ProjectObject("T7",	"vert_t7", null, null, 94));
		_ossos.Add(new ProjectObject("T8",	"vert_t8", null, null, 95));
		_ossos.Add(new ProjectObject("T9",	"vert_t9", null, null, 96));
		_ossos.Add(new ProjectObject("T10",	"vert_t10", null, null, 97));
		_ossos.Add(new ProjectObject("T11",	"vert_t11", null, null, 98));
		_ossos.Add(new ProjectObject("T12",	"vert_t12", null, null, 99));
		
		_ossos.Add(new ProjectObject("SACRO",	"sacrum", null, null, 100));
		_ossos.Add(new ProjectObject("CÓCCIX",	"coccyx", null, null, 101));
		
		_ossos.Add(new ProjectObject("ESCAPULA",	"r_scapula", null, null, 102));
		
		_children = new List<ProjectObject>();
		_children.Add(new ProjectObject("ESCAPULAR",	"raxial_dorso_escapular_e", null, null, 103));
		_children.Add(new ProjectObject("GLUTEA",	"raxial_dorso_glutea", null, null, 104));
		_children.Add(new ProjectObject("LOMBAR",	"raxial_dorso_lombar", null, null, 105));
		_children.Add(new ProjectObject("PERINEAL",	"raxial_dorso_perineal", null, null, 106));
		_children.Add(new ProjectObject("SACRAL",	"raxial_dorso_sacral", null, null, 107));
		_children.Add(new ProjectObject("VERTEBRAL",	"raxial_dorso_vertebral", null, null, 108));
		
		// DORSO, index 8, has six sub-areas and twenty bones (5 lumbar, 12 thoracic, sacrum,
		// coccyx and scapula).
		project.Add(new ProjectObject("DORSO", "raxial_dorso", _children, _ossos, 109));
		project[8].fixe = GameObject.Find("DORSO").transform;
		#endregion abdomen e torax
		
		#region cervical
		// Cervical bones only; no _children list is built for this region.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("HIOIDE",	"hyoid", null, null, 110));
		_ossos.Add(new ProjectObject("ATLAS",	"atlas", null, null, 111));
		_ossos.Add(new ProjectObject("AXIS",	"axis", null, null, 112));
		_ossos.Add(new ProjectObject("C3",	"vert_c3", null, null, 113));
		_ossos.Add(new ProjectObject("C4",	"vert_c4", null, null, 114));
		_ossos.Add(new ProjectObject("C5",	"vert_c5", null, null, 115));
		_ossos.Add(new ProjectObject("C6",	"vert_c6", null, null, 116));
		_ossos.Add(new ProjectObject("C7",	"vert_c7", null, null, 117));
		
		// Passing null for sub-areas gives CERVICAL an empty subAreas list, so setting filled to 0
		// marks it isFilled. It is index 9 and has eight bones.
		project.Add(new ProjectObject("CERVICAL", "raxial_cervical", null, _ossos, 120));
		project[9].fixe = GameObject.Find("CERVICAL").transform;
		#endregion cervical
		

		#region cefalica
		// Thirteen skull bones for the CEFÁLICA area.
		_ossos = new List<ProjectObject>();
		_ossos.Add(new ProjectObject("MANDÍBULA",	"skull_mandibula", null, null, 121));
		_ossos.Add(new ProjectObject("CONCHA NASAL",	"skull_concha_nasal", null, null, 122));
		_ossos.Add(new ProjectObject("MAXILA",	"skull_maxila", null, null, 123));
		_ossos.Add(new ProjectObject("ESFENOIDE",	"skull_osso_esfenoide", null, null, 124));
		_ossos.Add(new ProjectObject("ETMOIDE",	"skull_osso_etmoide", null, null, 125));
		_ossos.Add(new ProjectObject("FRONTAL",	"skull_osso_frontal", null, null, 126));
		_ossos.Add(new ProjectObject("LACRIMAL",	"skull_osso_lacrimal", null, null, 127));
		_ossos.Add(new ProjectObject("NASAL",	"skull_osso_nasal", null, null, 128));
		_ossos.Add(new ProjectObject("OCCIPAL",	"skull_osso_occipital", null, null, 129));
		_ossos.Add(new ProjectObject("PARIETAL",	"skull_osso_parietal", null, null, 130));
		_ossos.Add(new ProjectObject("TEMPORAL",	"skull_osso_temporal", null, null, 131));
		_ossos.Add(new ProjectObject("ZIGOMÁTICO",	"skull_osso_zigomatico", null, null, 132));
		_ossos.Add(new ProjectObject("VOMER",	"skull_vomer", null, null, 133));
		
		_children = new List<ProjectObject>();
		// Seven sub-areas, so CEFÁLICA needs filled set to 7 to become isFilled.
		_children.Add(new ProjectObject("CABEÇA",	"raxial_cefalica_cabeca", null, null, 134));
		_children.Add(new ProjectObject("FRONTAL",	"raxial_cefalica_frontal", null, null, 135));
		_children.Add(new ProjectObject("MENTUAL",	"raxial_cefalica_mentual", null, null, 136));
		_children.Add(new ProjectObject("NASAL",	"raxial_cefalica_nasal", null, null, 137));
		_children.Add(new ProjectObject("ORAL",	"raxial_cefalica_oral", null, null, 139));
		_children.Add(new ProjectObject("ORBITAL",	"raxial_cefalica_orbital", null, null, 140));
		_children.Add(new ProjectObject("OUVIDO",	"raxial_cefalica_ouvido_d", null, null, 141));
		
		// This is the last area, index 10. Adding any area earlier in the method would shift the
		// hard-coded indices used for every fixe assignment after it.
		project.Add(new ProjectObject("CEFÁLICA", "raxial_cefalica", _children, _ossos, 142));
		project[10].fixe = GameObject.Find("CEFALICA").transform;
		#endregion cefalica
				
					
		// Every top-level area has its fixe set by this point. Sub-areas and bones keep fixe null,
		// because only project[i] entries are assigned.
		return project;
	}
}
