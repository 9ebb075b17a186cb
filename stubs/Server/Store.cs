// Stand-in for the course's web API, which cannot be had.
// The in-memory data of the server, seeded from data.json beside the binaries, and the record of
// what the app sent. Tests may read and change it; the server locks the Store while it answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace StubServer
{
    public class Usuario
    {
        public int idusers;
        public string nome;
        public string password;
        public string db;
        public int idunits;
        public int idusertype; // 1 Admin, 2 Teacher, 3 Demo, 4 PrivaLorStudent, 5 IxnenoStudent
        public int coins;
        public List<string> itens = new List<string>(); // itens de rosto em uso, ex. "eyes_2"
    }

    public class Robo
    {
        public string robot_id;
        public int idusers;
        public int micro;
        public string password; // the copy the robot registered (loginzoerobot); null: the user's

    }

    public class Curso
    {
        public int IDCurso;
        public string NomeVersao;
    }

    public class Matricula
    {
        public int idusers;
        public int IDCurso;
    }

    public class Presenca
    {
        public int idusers;
        public int IDCurso;
        public int qtde_presencas;
    }

    public class Aula
    {
        public int idclasses;
        public int idcourses;
        public int ordem;
        public string name;
        public string description;
        public int disabled; // ainda nao publicada
        public int demo;
        public int sprites;
    }

    // classescontent: as etapas de uma aula
    public class Etapa
    {
        public int idclassescontent;
        public int idclasses;
        public int ordem;
        public int enabled;
        public int idexercises;
        public string description;
        public string type;
        public string acao;
        public string obs;
    }

    // stepclass: o progresso de um usuario numa aula
    public class StepClassRegistro
    {
        public int idstepclass;
        public int idusers;
        public int idclasses;
        public int idunits;
        public int actualExercise;
        public int actualItem;
        public int completedClass;
        public int continueClass;
        public string answersdb = "";
        public int notegame;
        public int locked;
    }

    // insertIxnenoUserGames: a nota de um jogo (idgames = idexercises da etapa)
    public class NotaJogo
    {
        public int idgames;
        public int idusers;
        public int idclasses;
        public int note;
    }

    // conversationtree: as falas da Zoe numa conversa (Conversação, ChatTime), em ordem; a primeira traz
    // o intent que abre a arvore, a ultima encerra a conversa
    public class FalaZoe
    {
        public int idconversationtree;
        public int ordem;
        public string intent = "";
        public string fala;
        public string exemplo = ""; // uma resposta que a Zoe espera
        public string img = "";     // imagem mostrada com a fala (em ixnenoGamesResources)
    }

    public class Sentimento
    {
        public int idcharactersFeelings;
        public string description;
    }

    // characters conversation (Diálogo): dois personagens, fundo, fonte e balao, e as frases (FraseDialogo)
    public class Dialogo
    {
        public int idcharactersConversation;
        public string description;
        public int idcharacters_1;
        public string character_1;
        public int idcharacters_2;
        public string character_2;
        public int idcharactersBackground;
        public string backgroundExt;
        public string font;
        public int fontSize;
        public string fontColor; // "R,G,B,A"
        public int idcharactersBaloons;
        public string baloonExt;
        public float speed;
    }

    public class FraseDialogo
    {
        public int idcharactersConversation;
        public int ordem;
        public int charactertalking; // 1 ou 2
        public string phrase = "";
        public int idcharactersFeelings_1;
        public int idcharactersFeelings_2;
        public int idcharactersTransitions; // 0: sem transicao
        public string transitionExt = "";
        public int seconds;
    }

    // zoelistenrepeat: as frases de um ouvir-e-repetir
    public class FraseLR
    {
        public int idzoelistenrepeat;
        public int ordem;
        public int hasmedia;
        public int idzoelistenrepeatphrases;
        public string description;
        public string phrase;
    }

    // exercises, questions, answers: os exercicios das etapas "Exercício" (idexercisetype 1 e 5; no 4, a pronuncia, as perguntas sao as frases) e das animacoes
    public class Exercicio
    {
        public int idexercises;
        public string description;
        public int idexercisetype;
        public int hasmedia;
        public int enabled;
    }

    public class Pergunta
    {
        public int idexercisequestions;
        public int idexercises;
        public string content; // html; um "~" marca a lacuna, um <img src="..." /> a figura do enunciado
    }

    public class Alternativa
    {
        public int idexerciseanswers;
        public int idexercisequestions;
        public string content;
        public int hasmedia; // 1: tem a figura images/ans_{idexerciseanswers}.jpg
        public int iscorrect;
    }

    // insertuseranswer: uma resposta do aluno, enviada ao fim da aula
    public class RespostaDoUsuario
    {
        public int idusers;
        public int idexerciseanswers;
        public int idclasses;
        public int idunits;
    }

    // media: o video de uma etapa "Mídia"; publishid e o caminho no host de video ("/videos/{id}")
    public class Video
    {
        public int idmedia;
        public string description;
        public string publishid;
        public string type;
    }

    // slides: as figuras images/slide_{idslides}_{0..itens-1}.jpg de uma etapa "Slide"
    public class Slide
    {
        public int idslides;
        public int itens;
        public string title;
    }

    public class Animacao
    {
        public int idanimations;
        public string description;
    }

    // animationexercises: onde a animacao para (seconds) e o que mostra (type "Exercício", "Conversação", "ChatTime")
    public class PontoDeAnimacao
    {
        public int idanimationexercises;
        public int idanimations;
        public int seconds;
        public int idconversationtree;
        public int idexercises;
        public int idzoechattime;
        public string description;
        public string type;
    }

    public class Received
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Form = new Dictionary<string, string>();
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public string Token;
        public int Status;

        public override string ToString()
        {
            return Method + " " + Path + " -> " + Status;
        }
    }

    public class Store
    {
        public List<Usuario> Usuarios = new List<Usuario>();
        public List<Robo> Robos = new List<Robo>();
        public List<Curso> Cursos = new List<Curso>();
        public List<Matricula> Matriculas = new List<Matricula>();
        public List<Presenca> Presencas = new List<Presenca>();
        public List<Aula> Aulas = new List<Aula>();
        public List<Etapa> Etapas = new List<Etapa>();
        public List<StepClassRegistro> StepClasses = new List<StepClassRegistro>();
        public List<NotaJogo> NotasDeJogos = new List<NotaJogo>();
        public List<FalaZoe> Conversas = new List<FalaZoe>();
        public List<Sentimento> Sentimentos = new List<Sentimento>();
        public List<Dialogo> Dialogos = new List<Dialogo>();
        public List<FraseDialogo> FrasesDialogos = new List<FraseDialogo>();
        public List<FraseLR> ListenRepeat = new List<FraseLR>();
        public List<Exercicio> Exercicios = new List<Exercicio>();
        public List<Pergunta> Perguntas = new List<Pergunta>();
        public List<Alternativa> Alternativas = new List<Alternativa>();
        public List<RespostaDoUsuario> RespostasDeUsuarios = new List<RespostaDoUsuario>();
        public List<Video> Videos = new List<Video>();
        public List<Slide> Slides = new List<Slide>();
        public List<Animacao> Animacoes = new List<Animacao>();
        public List<PontoDeAnimacao> PontosDeAnimacao = new List<PontoDeAnimacao>();

        // token emitido por authUser -> idusers
        [JsonIgnore] public Dictionary<string, int> Tokens = new Dictionary<string, int>();
        [JsonIgnore] public List<Received> Received = new List<Received>();

        public static Store Load(string path)
        {
            return JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
        }

        public Usuario Usuario(int idusers)
        {
            return Usuarios.FirstOrDefault(u => u.idusers == idusers);
        }

        public Aula Aula(int idclasses)
        {
            return Aulas.FirstOrDefault(a => a.idclasses == idclasses);
        }

        public StepClassRegistro StepClass(int idusers, int idclasses)
        {
            return StepClasses.FirstOrDefault(s => s.idusers == idusers && s.idclasses == idclasses);
        }

        public Usuario UsuarioDoToken(string token)
        {
            int idusers;
            if (token != null && Tokens.TryGetValue(token, out idusers))
                return Usuario(idusers);
            return null;
        }

        public List<Received> ReceivedAt(string pathStart)
        {
            lock (this)
                return Received.Where(r => r.Path.StartsWith(pathStart, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
