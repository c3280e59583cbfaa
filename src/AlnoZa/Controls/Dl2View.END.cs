namespace AlnoZa.Controls {
	partial class Dl2View {
	}
}
