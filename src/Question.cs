using UnityEngine;

using System.Collections.Generic;

// armazena o estado dos objetos clicados
public class Question : Singleton<Question> {

    // entrada de texto(respostas)
    public InputController inputController;
    // estado:
    // Q1: select a area
    // Q2: select a sub area
    // Q3: select osso
    private Levels _level; 
    // a resposta correta
    public string answer;

    // o objeto atual
    public ProjectObject choosedObject;
    // lista dos objetos da pergunta atual(area,subarea, osso)
    public List<ProjectObject> choosedObjects = new List<ProjectObject>();


	public Levels level{
    	get{ return _level;}
    }
    // recomeca a primeira pergunta
    public void Init () {
        // comeca na pergunta 1
        // area?
        _level = Levels.Area;
        // nao tem nenhum selecionado 
        choosedObject = null;
        // escolhe a area
        ChooseObject();
    }
	void OnGUI(){
	}
    void ChooseObject() {
        int choosedNumber = -1;
        int count = 0;
        ProjectObject e = null;
        if (_level == Levels.Area)
        {
            // objeto atual eh nulo
            choosedObject = null;
            // pega o numero de areas da pergunta 1
            count = Object3DController.Instance.AreasCount();
            //se o numero de areas for 0(acabou) chama o gui para mostrar q terminou o jogo
            if (count == 0) {
                Player.Instance.Win();
            }
        }
        else if (_level == Levels.SubArea)
        {
            // pega o numero de sub areas
            count = Object3DController.Instance.SubAreasCount(choosedObject);

            // se nao houver sub areas tenta cair direto pras permitidas(ossos)
            if (count == 0) {
                // pega o numero de ossos da area
                count = Object3DController.Instance.OssosCount(choosedObject);
                // se houver, vai escolher o osso da area

                if (count > 0) {
                    _level = Levels.Osso;
                    e = choosedObject;
                }
                else {
                	//coloca area e reseta
                    _level = Levels.Area;
                    Object3DController.Instance.Deselect(choosedObject);
                    Debug.Log("Caiu 1");
                    // recomecando a perg
                    Init();
                    return;
                }
            }
        }
        else {
            Debug.Log("else choose");
            //pega ultima sub selecionada
            e = choosedObjects[choosedObjects.Count - 2];
            Debug.Log("Count: "+ choosedObjects.Count);
            Debug.Log(e);
            // pega os ossos dela
            count = Object3DController.Instance.OssosCount(e);
            Debug.Log(" Count ossos: " + count);
            // se nao tiver mais ossos recomeca a perg
            if (count == 0) {
                _level = Levels.Area;
                Object3DController.Instance.Deselect(choosedObject);
                Debug.Log("Caiu 2");
                Init();
                return;
            }
        }
        /// parte que escolhe a resposta aleatoriamente
        int tries = 0;
        ProjectObject aux = choosedObject;
        //escolhe aleatoriamente um objeto diferente daquele que ele ja escolheu
        // o count eh do numero de sub areas, ossos e area
        
        do {
            do {
                // minimo eh 0
                // age como se a saida fosse do menor numero ate o maximo -1
                choosedNumber = Random.Range(0, count);
                choosedObject = Object3DController.Instance.SelectObject(aux, choosedNumber, e);
                if (choosedObject == null) {
                    Player.Instance.Win();
                    return;
                }
                tries++;
            } while (choosedObject.choosed && tries < count);//---verifica se o objeto ja esta escolhido
        } while (aux == choosedObject);
        if (aux == choosedObject) {
            _level = Levels.Area;
                Object3DController.Instance.Deselect(choosedObject);
                Debug.Log("Caiu 2b");
                Init();
                return;
        }
        // diz que esta como escolhido
        choosedObject.choosed = true;
        // adiciona esse objeto na lista
        choosedObjects.Add(choosedObject);
        // pergunta no caso eh o texto do objeto gerado
        answer = choosedObject.name;
        // converte pra char array a resposta
        inputController.letters = answer.ToCharArray();
        //inicia a entrada de texto
        inputController.Init();

        if (
            choosedObject.name == "DORSO" ||
            choosedObject.name == "METACARPAL" ||
            choosedObject.name == "POPLITEA" ||
            choosedObject.name == "SURAL" ||
            choosedObject.name == "OLECRANIANA" ||
            choosedObject.name == "CALCÂNEA" ||
            choosedObject.name == "PLANTAR" ||
            choosedObject.name == "ESCAPULAR" ||
            choosedObject.name == "GLUTEA" ||
            choosedObject.name == "LOMBAR" ||
            choosedObject.name == "PERINEAL" ||
            choosedObject.name == "SACRAL" ||
            choosedObject.name == "VERTEBRAL" ||
            choosedObject.name == "OCCIPAL"
        ) {
            choosedObject.object3d.transform.root.localEulerAngles = new Vector3(0f,180f,0f);
        }
        else {
            choosedObject.object3d.transform.root.localEulerAngles = new Vector3(0f,0f,0f);
        }
        GameObject.Find("3DView").GetComponent<Movement3D>().DisableZoom();
    }
    //recomeca a pergunta
    public void NextQuestion() {

        if (Player.Instance.vidas > 0) {
            Player.Instance.SaveGame();
            //limpa a resposta
            inputController.Clear();
            Object3DController.Instance.Deselect(choosedObject);
            //change level
            if (_level == Levels.Area) {
                _level = Levels.SubArea;
            }
            else if (_level == Levels.SubArea) {
                _level = Levels.Osso;
            }
            else {
                _level = Levels.Area;
            }
            try {
                ChooseObject();
            }
            catch (System.Exception e) {
                Player.Instance.EndGame();
            }
        }
        else { // GameOver 
            Player.Instance.EndGame();
        }
    }
	//---retorna true caso a resposta seja igual ao texto da relacao
    public bool Answer() {
        bool r = answer == inputController.inputText;
        if (r) {
            choosedObject.answered = Answered.Right;
        }
        else {
            choosedObject.answered = Answered.Wrong;
        }
        
        return r;
    }
    public void Clear() {
        while (choosedObjects.Count > 0) {
            Debug.Log("Clear: "+choosedObjects.Count.ToString());
            
            Object3DController.Instance.Deselect(choosedObjects[0]);
            choosedObjects.RemoveAt(0);
        }
        
        Object3DController.Instance.Reset();
    }
	
}
