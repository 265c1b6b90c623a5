// The start: plays Unity's and the scene's part. It builds the scene's objects and sets their
// fields as the scene's inspector would, runs frames, turns typed squares into mouse clicks and
// prints the board.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GoogleMobileAds.Sample;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

    /// <summary>
    /// One frame of a 60 Hz player: Settle's two seconds are 120 frames, and its 30-second cap is
    /// 1800.
    /// </summary>
    public const float Frame = 1f / 60f;

    static Transform Spot(string name, float x, float y, float z) {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go.transform;
    }

    // Prefabs and art are blank GameObjects.
    static GameObject Prefab<T>(string name, bool isWhite) where T : Chessman, new() {
        GameObject go = new GameObject(name);
        go.AddComponent<T>().isWhite = isWhite;
        return go;
    }

    public static void Build() {
        // Destroys the last scene's objects, so Build can run again, as the tests do.
        Player.NewScene();
        // A fresh player has no piece moves queued.
        Chessman.dem = Chessman.dem1 = 0;

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        CameraSide side = camera.AddComponent<CameraSide>();
        side.transform1 = Spot("Side1", 4, 8, -4);
        side.transform2 = Spot("Side2", 4, 8, 12);
        camera.transform.position = side.transform1.position;

        GameObject board = new GameObject("Board");
        ChessManager chess = board.AddComponent<ChessManager>();
        OutManager outs = board.AddComponent<OutManager>();
        // Both spots lie off the 8 by 8 board (x 9 and x -2), so Board lists pieces put there as
        // taken.
        outs.poswhite = Spot("PosWhite", 9, 0, 0);
        outs.posblack = Spot("PosBlack", -2, 0, 7);
        chess.listActiveChess = new List<GameObject>();
        chess.listUnActiveChess = new List<GameObject>();
        chess.textHistory = new GameObject("History").AddComponent<Text>();
        chess.listChessPrefabs = new List<GameObject>();
        // isWhite false comes first: the list holds pawn, rook, knight, bishop, queen and king at
        // 0 to 5, then the same six for isWhite true at 6 to 11.
        foreach (bool isWhite in new[] { false, true }) {
            chess.listChessPrefabs.Add(Prefab<Pawn>("tot", isWhite));
            chess.listChessPrefabs.Add(Prefab<Rook>("xe", isWhite));
            chess.listChessPrefabs.Add(Prefab<Knight>("ma", isWhite));
            chess.listChessPrefabs.Add(Prefab<Bitshop>("tuong", isWhite));
            chess.listChessPrefabs.Add(Prefab<Queen>("hau", isWhite));
            chess.listChessPrefabs.Add(Prefab<King>("vua", isWhite));
        }

        HighlightBoard highlight = new GameObject("Highlight").AddComponent<HighlightBoard>();
        highlight.planePossible = new GameObject("PlanePossible");
        highlight.planeUnpossible = new GameObject("PlaneUnpossible");
        // Hidden until a move is refused; Board draws it only while it is active.
        highlight.planeUnpossible.SetActive(false);
        highlight.posPossible = new List<GameObject>();

        new GameObject("LuxChess2D").AddComponent<LuxChess2D>();
        GoogleMobileAdsDemoScript ads = new GameObject("Ads").AddComponent<GoogleMobileAdsDemoScript>();
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.playing3D = true;
        game.adsScript = ads;
    }

    // Moves the mouse over the square's centre and presses the button for one frame.
    public static bool Click(string square) {
        // Anything but a file a to h and a rank 1 to 8 is refused, e.g. "e10" or "E2", so Main can
        // print the usage.
        if (square.Length != 2 || square[0] < 'a' || square[0] > 'h' || square[1] < '1' || square[1] > '8') return false;
        // Aims at the square's centre: e2 gives (4.5, 1.5), which the camera casts onto world
        // point (4.5, 0, 1.5).
        Input.mousePosition = new Vector3(square[0] - 'a' + 0.5f, square[1] - '1' + 0.5f, 0);
        Input.pressed = true;
        Player.RunFrame(Frame);
        return true;
    }

    // Runs frames for two seconds at least, and until every queued piece move has finished.
    public static void Settle() {
        // The 30-second cap keeps the loop finite if dem never reaches dem1.
        for (float t = 0; t < 30 && (t < 2 || Chessman.dem != Chessman.dem1); t += Frame) {
            Player.RunFrame(Frame);
        }
    }

    static bool OnBoard(Vector3 p, out int x, out int y) {
        x = (int)Math.Floor(p.x);
        // Floor rather than a cast, so -0.5 gives -1 and stays off the board.
        y = (int)Math.Floor(p.z);
        return x >= 0 && x < 8 && y >= 0 && y < 8;
    }

    // What the player sees, from the pieces' positions in the scene.
    public static string Board() {
        char[,] squares = new char[8, 8];
        string taken = "";
        // Distinct keeps a piece found in both lists from being counted twice; the Where below
        // drops destroyed objects.
        List<GameObject> pieces = ChessManager.Instance.listActiveChess.Concat(ChessManager.Instance.listUnActiveChess).Distinct().ToList();
        foreach (GameObject go in pieces.Where(go => go)) {
            Chessman c = go.GetComponent<Chessman>();
            char letter = "PRNBQK"[new[] { typeof(Pawn), typeof(Rook), typeof(Knight), typeof(Bitshop), typeof(Queen), typeof(King) }.ToList().IndexOf(c.GetType())];
            letter = c.isWhite ? char.ToLower(letter) : letter;
            int x, y;
            if (OnBoard(go.transform.position, out x, out y)) squares[x, y] = letter;
            else taken += letter;
        }
        HighlightBoard highlight = HighlightBoard.Instance;
        // Markers come after pieces, so '*' replaces the letter on a square a move could take.
        foreach (GameObject marker in highlight.posPossible.Concat(new[] { highlight.planeUnpossible })) {
            int x, y;
            if (marker && marker.activeSelf && OnBoard(marker.transform.position, out x, out y)) squares[x, y] = '*';
        }
        StringBuilder s = new StringBuilder();
        for (int y = 7; y >= 0; y--) {
            s.Append(y + 1);
            for (int x = 0; x < 8; x++) s.Append(' ').Append(squares[x, y] == 0 ? '.' : squares[x, y]);
            s.AppendLine();
        }
        s.AppendLine("  a b c d e f g h");
        s.AppendLine("taken: " + taken);
        s.Append("history:" + ChessManager.Instance.textHistory.text.Replace("\n", "\n  "));
        return s.ToString();
    }
}

public static class Program {

    public static void Main() {
        Scene.Build();
        Scene.Settle();
        Console.WriteLine(Scene.Board());
        string line;
        // ReadLine gives null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null) {
            line = line.Trim();
            if (line == "undo") {
                ChessManager.Instance.Undo();
            } else if (line == "side white" || line == "side black") {
                CameraSide.Instance.SetSide(line == "side white");
            } else if (!Scene.Click(line)) {
                Console.WriteLine("Type a square such as e2, undo, side white or side black.");
                continue;
            }
            Scene.Settle();
            Console.WriteLine("> " + line);
            Console.WriteLine(Scene.Board());
            if (line.StartsWith("side")) {
                Vector3 p = Camera.main.transform.position;
                Console.WriteLine("camera: (" + p.x.ToString("0.0") + ", " + p.y.ToString("0.0") + ", " + p.z.ToString("0.0") + ")");
            }
        }
    }
}
